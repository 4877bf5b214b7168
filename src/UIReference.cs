/*
 * Holds the main scene's UI objects, set in the inspector, as a scene-wide singleton, and writes
 * player values into the main HUD and the consume panel. Other code reaches it through instance,
 * which Awake sets and which otherwise looks the object up by name on first use. Resource setters
 * come in pairs. The Num setters jump the roller label at once. The ForRoll setters start a roll
 * on the UIRollerNumber and, for gold, crystal and marrow, set the matching bar to the final value
 * in the same call. Maximum and consume amounts are formatted with UIRollerNumber.NumBlank, and
 * every bar goes through SetBar.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The main scene's UI objects, set in the inspector, and the setters of the main HUD.
/// </summary>
public class UIReference : MonoBehaviour
{
	/// <summary>
	/// Cached instance; Awake assigns it, so the lookup in instance runs only when instance is read
	/// before this component has awoken.
	/// </summary>
	static UIReference sInstance;

	public static UIReference instance
	{
		get
		{
			// The search by name needs a scene object called exactly UIReference that carries this
			// component.
			if (sInstance == null)
				sInstance = GameObject.Find("UIReference").GetComponent<UIReference>();
			return sInstance;
		}
	}

	// Main HUD
	public Transform MainUIPanel;
	public UILabel MainPlayerName;
	public UILabel MainVipLevel;
	public UILabel MainPlayerLevel;
	public UILabel MainPlayerExp;
	public UISlider MainEXPBar;
	/// <summary>
	/// Roller labels: text written straight to their UILabel is overwritten by the roller's own
	/// Update while a roll is running, so use the Num or ForRoll setters.
	/// </summary>
	public UIRollerNumber MainCashNum;
	public UIRollerNumber MainGoldNum;
	public UISlider MainGoldBar;
	public UILabel MainMaxGoldNum;
	public UIRollerNumber MainCrystalNum;
	public UISlider MainCrystalBar;
	public UILabel MainMaxCrystalNum;
	public UIRollerNumber MainMarrowNum;
	public UISlider MainMarrowBar;
	public UILabel MainMaxMarrowNum;
	public UILabel MainHonour;
	public UILabel MainBuilderQueues;
	public UILabel MainProtectTime;
	public Transform BuildQueueAddBtn;
	public UILabel TaskFinishLabel;
	public UISprite TaskFinishSprite;
	public Transform MainBottomLeft;
	public Transform DailyRewardBtn;
	public UILabel DailyRewardBtnName;

	// Consume panel
	public Transform ConsumeUIPanel;
	public UILabel ConsumeCashNum;
	public UILabel ConsumeGoldNum;
	public UILabel ConsumeCrystalNum;
	public UILabel ConsumeMarrowNum;

	// Login and account
	public Transform LoginPanel;
	public Transform AccountBind;
	public UILabel PromptLabel;

	// System settings
	public Transform SystemSetPanel;
	public Transform SystemSetPanel_Language;
	public GameObject MusicOpenSelect;
	public GameObject MusicCloseSelect;
	public GameObject SoundOpenSelect;
	public GameObject SoundCloseSelect;
	public Transform ChinaOpenSelect;
	public Transform EnglishOpenSelect;
	public Transform HelpPanel;
	public UILabel HelpText;

	// Rank list
	public Transform RankListPanel;
	public GameObject RankListItem;
	public GameObject RankGuildListItem;
	public Transform iPlayerRankListPanel;
	public Transform iGuildRankListPanel;
	public Transform CheckLookBtn;
	public Transform CheckLookGuildBtn;
	public Transform CheckLookPanel;

	// Mail and battle reports
	public GameObject BattleReportPanel;
	public GameObject MailItem;
	public GameObject ReportList;
	public GameObject ReportItem;
	public Transform ScrollUICamera;
	public Transform ShopListPanel;

	// Pass war and editor
	public GameObject EditorPanel;
	public GameObject Cube;
	public Transform ScrollPanel;
	public Transform MapList;
	public GameObject MapItem;
	public Transform StageInfoPanel;
	public Transform WarUIPanel;
	public Transform WarOverPanel;
	public GameObject PassBeast;
	public UISprite PassBeastIcon;
	public UILabel PassBeastName;
	public UILabel PassGoldNum;
	public UILabel PassCrystalNum;
	public UILabel PassMarrowNum;
	public UISlider PassProportionBar;
	public UILabel PassProportionNum;

	// Player actions and new buildings
	public List<Transform> PlayerActionList = new List<Transform>();
	public Transform PlayerActionPosi;
	public UILabel PA1_SourceNum;
	public UISprite PA1_SourceType;
	public UILabel PA3_SourceNum;
	public Transform UIBuildingInfoLabel;
	public UISprite BuildingInfoIcon;
	public UILabel BuildingInfoLevel;
	public UILabel BuildingInfoName;
	public Transform CreateBuildingUIPanel;
	public UISprite CBOKBtnSprite;

	// Training and brewing
	public Transform CurraheePanel;
	public Transform PracticePanel;
	public UILabel CurraheeNeedCashLabel;
	public UILabel CurraheePopulationMaxLabel;
	public UILabel CurraheeTotalTime;
	public UILabel CurraheeTrainMaxLabel;
	public UILabel TargetPopulationLabel;
	public UILabel MagicNeedCashLabel;
	public UILabel MagicPopulationMaxLabel;
	public UILabel MagicTotalTime;
	public UILabel TargetMagicLabel;
	public List<Transform> StoreMagicList = new List<Transform>();
	public List<UILabel> StoreMagicCountList = new List<UILabel>();
	public List<UILabel> StoreMagicLevelList = new List<UILabel>();
	public List<UISprite> StoreMagicIconList = new List<UISprite>();

	/// <summary>
	/// Takes the singleton slot on wake, so a second UIReference that wakes later replaces the
	/// first.
	/// </summary>
	void Awake()
	{
		sInstance = this;
	}

	public void Set_MainPlayerName(string name)
	{
		MainPlayerName.text = name;
	}

	public void Set_MainVipLevel(int vip)
	{
		MainVipLevel.text = vip.ToString();
	}

	public void Set_MainPlayerLevel(int level)
	{
		MainPlayerLevel.text = level.ToString();
	}

	public void Set_MainPlayerExp(int exp, int max)
	{
		// Shows the raw pair without digit grouping, e.g. 120 and 500 give 120/500.
		MainPlayerExp.text = exp + "/" + max;
	}

	public void Set_MainEXPBar(int exp, int max)
	{
		SetBar(MainEXPBar, exp, max);
	}

	public void Set_MainCashNum(int num)
	{
		MainCashNum.SetNumber(num);
	}

	/// <summary>
	/// Cash has no bar, so unlike the gold, crystal and marrow roll setters this only starts the
	/// roll.
	/// </summary>
	public void Set_MainCashForRoll(int num)
	{
		MainCashNum.RollTo(num);
	}

	public void Set_MainGoldNum(int num)
	{
		MainGoldNum.SetNumber(num);
	}

	public void Set_MainGoldForRoll(int num, int max)
	{
		// The bar jumps to the target while the number keeps rolling for about half a second.
		MainGoldNum.RollTo(num);
		Set_MainGoldBar(num, max);
	}

	public void Set_MainGoldBar(int num, int max)
	{
		SetBar(MainGoldBar, num, max);
	}

	public void Set_MainMaxGoldNum(int max)
	{
		// Spaces group the digits, e.g. 50000 shows as 50 000.
		MainMaxGoldNum.text = UIRollerNumber.NumBlank(max);
	}

	public void Set_MainCrystalNum(int num)
	{
		MainCrystalNum.SetNumber(num);
	}

	public void Set_MainCrystalForRoll(int num, int max)
	{
		MainCrystalNum.RollTo(num);
		Set_MainCrystalBar(num, max);
	}

	public void Set_MainCrystalBar(int num, int max)
	{
		SetBar(MainCrystalBar, num, max);
	}

	public void Set_MainMaxCrystalNum(int max)
	{
		MainMaxCrystalNum.text = UIRollerNumber.NumBlank(max);
	}

	public void Set_MainMarrowNum(int num)
	{
		MainMarrowNum.SetNumber(num);
	}

	public void Set_MainMarrowForRoll(int num, int max)
	{
		MainMarrowNum.RollTo(num);
		Set_MainMarrowBar(num, max);
	}

	public void Set_MainMarrowBar(int num, int max)
	{
		SetBar(MainMarrowBar, num, max);
	}

	public void Set_MainMaxMarrowNum(int max)
	{
		MainMaxMarrowNum.text = UIRollerNumber.NumBlank(max);
	}

	public void SetMainUIHonour(int honour)
	{
		MainHonour.text = honour.ToString();
	}

	public void Set_MainBuilderQueues(int remain, int total)
	{
		// Same remain/total form as the exp label, e.g. 1/2.
		MainBuilderQueues.text = remain + "/" + total;
	}

	public void Set_MianProtectTime(string time)
	{
		MainProtectTime.text = time;
	}

	public void SetConsumeCashNum(int num)
	{
		// Consume amounts are plain labels and change at once, without a roll.
		ConsumeCashNum.text = UIRollerNumber.NumBlank(num);
	}

	public void SetConsumeGoldNum(int num)
	{
		ConsumeGoldNum.text = UIRollerNumber.NumBlank(num);
	}

	public void SetConsumeCrystalNum(int num)
	{
		ConsumeCrystalNum.text = UIRollerNumber.NumBlank(num);
	}

	public void SetConsumeMarrowNum(int num)
	{
		ConsumeMarrowNum.text = UIRollerNumber.NumBlank(num);
	}

	/// <summary>
	/// Fills a slider from num and max: 750 of 1000 gives 0.75, 1200 of 1000 clamps to 1, a
	/// negative num clamps to 0, and a max of 0 or below gives 0 instead of dividing by zero.
	/// </summary>
	static void SetBar(UISlider bar, int num, int max)
	{
		bar.sliderValue = max > 0 ? Mathf.Clamp01((float)num / max) : 0;
	}
}
