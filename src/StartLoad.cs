/*
 * Runs once when the loading scene starts: it sets up GameData, shows the logo, loads every
 * configuration table, then switches to TestScene, with a frame pause between steps.
 */
using System.Collections;
using UnityEngine;

public class StartLoad : MonoBehaviour
{
	private IEnumerator Start()
	{
		GameData.instance.Init();
		
		SetLogo();
		
		// Any non-null yielded value makes the coroutine resume on the next frame, so the logo can
		// draw before the config loads run.
		yield return 1;
		
		LoadConfig();

		yield return 2;
		Application.LoadLevel("TestScene");
	}
	
	void LoadConfig()
	{
		BuildingConfig.LoadXML("Xml/BuildingInfo","Xml/DebrisInfo");
		BuildingLevelConfig.LoadXML("Xml/BuildingLevelInfo");
		TroopBattleAttributeConfig.LoadXML("Xml/TroopBattleAttributeInfo");
		TroopDescribeConfig.LoadXML("Xml/TroopDescribeInfo");
		RoleLevelConfig.LoadXML("Xml/RoleLevel");
		AttributeTableConfig.LoadXML("Xml/AttributeTable");
		MapConfig.LoadXML("Xml/MapInfo");
		BuildingLimitConfig.LoadXML("Xml/BuildingLimitInfo");
		WarProtectConfig.LoadXML("Xml/WarProtectInfo");
		// The language table is chosen by GameData.LanguageType rather than a fixed path, and it
		// is read here after GameData.instance.Init has run in Start.
		LanguageConfig.LoadXML(GameData.LanguageType);
		TutorialConfig.LoadXML("Xml/TutorialInfo");
		ResourceShopConfig.LoadXML("Xml/ResourceShopInfo");
		TaskConfig.LoadXML("Xml/PtTaskInfo","Xml/PtTaskCondInfo","Xml/PtTaskAwardInfo");
		HelpConfig.LoadXML("Xml/HelpInfo");
		PromptMessageConfig.LoadXML("Xml/PromptMessageInfo");
		MagicInfoConfig.LoadXML("Xml/MagicDescribeInfo","Xml/MagicBattleAttributeInfo");
		ErrorInfoConfig.LoadXML("Xml/ErrorInfo");
		GuildSpointInfoConfig.LoadXML("Xml/GuildSpointInfo");
		BeastConfig.LoadXML("Xml/BeastDescribeInfo","Xml/BeastBattleAttributeInfo");
	}
	
	void SetLogo()
	{
		// The logo wakes now that GameData knows the language.
		transform.Find("Logo").gameObject.active = true;
	}
}
