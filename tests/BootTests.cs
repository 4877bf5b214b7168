/*
 * Checks the boot scene: Host.BuildBootScene builds it, frames run until it asks for a level, and
 * the asserts then cover the chosen language, the localized logo sprite and sample rows from each
 * config table. The saved LanguageType preference decides the language when it exists, and the
 * system language decides it when it does not.
 */
using UnityEngine;
using Xunit;

public class BootTests
{
	static GameObject Boot()
	{
		GameObject boot = Host.BuildBootScene();
		// Runs at most 10 frames and stops as soon as a level is requested, so a boot that never
		// asks for one leaves RequestedLevel null and the first assert fails instead of hanging.
		for (int i = 0; i < 10 && Application.RequestedLevel == null; i++)
			Engine.Frame(Host.FrameTime);
		return boot;
	}

	[Fact]
	public void StartLoadLoadsEveryTableAndAsksForTheMainScene()
	{
		TestGame.ResetAll();
		PlayerPrefs.SetInt("LanguageType", (int)LanguageConfig.ELanguage.English);
		GameObject boot = Boot();

		Assert.Equal("TestScene", Application.RequestedLevel);
		Assert.Equal(LanguageConfig.ELanguage.English, GameData.LanguageType);
		Assert.Equal("name_EN", boot.transform.Find("Logo").GetComponent<UISprite>().spriteName);
		Assert.Equal("Castle", LanguageConfig.GetText(200001));
		Assert.Equal("troop_warrior", TroopDescribeConfig.GetInfo(1).Icon);
		Assert.Equal(1500, RoleLevelConfig.Get_RoleLevelExpInfoByLevel(5));
		Assert.Equal("magic_heal", MagicInfoConfig.GetDesInfo(1).Icon);
		// Reloading the Chinese table gives the same id 200001 different text, which shows that
		// GetText reads whichever language was loaded last.
		LanguageConfig.LoadXML(LanguageConfig.ELanguage.China);
		Assert.Equal("主城", LanguageConfig.GetText(200001));
	}

	[Fact]
	public void WithoutASavedLanguageTheSystemLanguageChoosesTheLogo()
	{
		TestGame.ResetAll();
		// No LanguageType is saved in this test, so the system language picks China and the CN
		// logo.
		Application.systemLanguage = SystemLanguage.Chinese;
		GameObject boot = Boot();

		Assert.Equal(LanguageConfig.ELanguage.China, GameData.LocalLanguage);
		Assert.Equal("name_CN", boot.transform.Find("Logo").GetComponent<UISprite>().spriteName);
		Assert.True(GameData.IsMusicON && GameData.IsSoundON);
	}
}
