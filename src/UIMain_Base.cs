/*
 * UIMain is the single on-screen controller for the game's interface, and this part of it holds
 * the UI states, the timed prompt, the main panels and the login flow. Awake registers the
 * instance. Start then wires every sub-panel through its init methods, hides the main HUD and ends
 * on the login panel. A login goes UserLoginProc, then a network request or a deferred LoginFail,
 * and ends in LoginLoadingOver, which swaps the login panel for the city. BackToLogin reverses
 * that swap. The m_isLoginRequest flag is shared across these steps and blocks a second request
 * while one is pending.
 */
using System.Collections.Generic;
using UnityEngine;
using dataprotocol;

/// <summary>
/// UIMain's own state: the UI states, the prompt, the main panels and the login flow.
/// </summary>
public partial class UIMain : MonoBehaviour
{
	/// <summary>
	/// ChangeUIState records which of these is current, and leaving PlayerAction_State has a side
	/// effect on the action buttons.
	/// </summary>
	public enum UI_State
	{
		Main_State,
		PlayerAction_State,
		Shop_State,
		InShop_State,
		Currahee_State,
		Research_State,
		AdvanceSkill_State,
		GuildUpgrade_State,
		DailyReward_State,
		RankList_State,
		Visit_State,
		GuildUI_State,
		SystemSet_State,
		AccountBind_State
	}

	public enum CURRAHEE_STATE
	{
		Currahee_State,
		Info_State
	}

	public enum PRACTICE_STATE
	{
		Practice_State,
		Info_State
	}

	public enum ScorllState
	{
		eSS_MapFileSelect,
		eSS_BattleReport
	}

	/// <summary>
	/// Holds the cached widgets of one player rank row together with the rank data, uri, that the
	/// row shows.
	/// </summary>
	public class RankItemInfo
	{
		public Transform item;
		public Vector3 pos;
		public List<Transform> children;
		public UISprite back;
		public UISprite NumBack;
		public UILabel Number;
		public UISprite Arrow;
		public UILabel ArrowNumber;
		public UILabel LevelNumber;
		public UILabel Name;
		public UILabel HonorNumber;
		public CntUserRankInfo uri;
	}

	/// <summary>
	/// Guild counterpart of RankItemInfo, with a Members label and a Flag sprite; its data field
	/// gri is also a CntUserRankInfo.
	/// </summary>
	public class RankGuildItemInfo
	{
		public Transform item;
		public Vector3 pos;
		public List<Transform> children;
		public UISprite back;
		public UISprite NumBack;
		public UILabel Number;
		public UILabel LevelNumber;
		public UISprite Flag;
		public UILabel Name;
		public UILabel HonorNumber;
		public UILabel Members;
		public CntUserRankInfo gri;
	}

	public class MailInfo
	{
		public int ID;
		public GameObject item;
		public float Height;
	}

	/// <summary>
	/// Links one report row's GameObject to its fight report and its counterattack button;
	/// m_ReportDict looks rows up by that GameObject.
	/// </summary>
	public class ReportInfo
	{
		public GameObject item;
		public CntUserFightReportInfo userFightReportInfo;
		public Transform CounterattackBtn;
	}

	public class PlayerActionItem
	{
		public Transform item;
		public UIDisable Gray;
		public PlayerAction action;
		public Animation animation;
		public UISprite source_type;
		public UILabel source_num;
	}

	static UIMain sInstance;

	/// <summary>
	/// Awake normally sets this first, so the lookup by the object name "UIMain" only runs for
	/// callers reached before Awake. If no object has that name, GameObject.Find returns null and
	/// GetComponent throws.
	/// </summary>
	public static UIMain instance
	{
		get
		{
			if (sInstance == null)
				sInstance = GameObject.Find("UIMain").GetComponent<UIMain>();
			return sInstance;
		}
	}

	const float MAIL_INIT = 200;
	const string TAB_ACTIVE_SPRITE = "tab_on";
	const string TAB_INACTIVE_SPRITE = "tab_off";
	const float RankOffsetY = -60;
	// Seconds a prompt stays.
	const float PromptSeconds = 3;

	public Camera Main_Camera;
	public Camera GUI_Camera;

	GameData mGameData;
	UIReference mUIReference;
	UI_State mCurState = UI_State.Main_State;
	Dictionary<TextLogicScript, int> m_TextLogicDict = new Dictionary<TextLogicScript, int>();
	/// <summary>
	/// Seconds the prompt label has left; Update counts it down, and it is positive only while a
	/// prompt is showing.
	/// </summary>
	float mPromptTime;
	public bool ScrollCameraOpenFlag;

	bool mOpenConsumePlnel;
	bool isBuildQueueAddBtnShow = true;
	bool NeedReflashTime;
	System.DateTime ProtectEndTime;
	int timing;
	int show_protecttime;

	Transform mTargetBuilding;
	bool mCBOperateShow;
	bool mCurCorrdRight;
	bool mShowCorrdRight;
	Dictionary<PlayerAction, PlayerActionItem> PlayerActionItemDict;
	List<PlayerActionItem> PlayerActionUseList;

	GameObject mRankBackPanel;
	GameObject mRankGuildTab;
	GameObject mRankPlayerTab;
	GameObject mRankPanelPreviousPageButton;
	GameObject mRankPanelNextPageButton;
	UILabel mRankPanelPageInfoLabel;
	List<RankItemInfo> mRankItemList;
	List<RankGuildItemInfo> mRankGuildItemList;
	Vector3 mRankStartPosi = new Vector3(0, 240, 0);
	Vector3 mGuildRankStartPosi = new Vector3(0, 240, 0);
	/// <summary>
	/// Rank pages are counted from 1, both for players and for guilds.
	/// </summary>
	int mPlayerRankPage = 1;
	int mGuildRankPage = 1;
	int m_curSelectEnemyID;
	int m_curSelectGuildID;

	UILabel mUnreadMailNumber;
	GameObject mUnreadMailBG;
	int mUnreadMail;
	GameObject mBattleReportPanel_ReportView;
	GameObject mBattleReportPanel_MailView;
	UISprite mBattleReportPanel_ReportTab;
	UISprite mBattleReportPanel_MailTab;
	GameObject mBattleReportPanel_ReportScroll;
	GameObject mBattleReportPanel_MailScroll;
	GameObject mBattleReportPanel_ReportView_PreviousPageButton;
	GameObject mBattleReportPanel_ReportView_NextPageButton;
	UILabel mBattleReportPanel_ReportView_PageInfo;
	int mBattleReportPage = 1;
	List<MailInfo> mMailInfos = new List<MailInfo>();
	Dictionary<GameObject, ReportInfo> m_ReportDict = new Dictionary<GameObject, ReportInfo>();
	List<ReportInfo> mBattleReportInfos = new List<ReportInfo>();

	List<GameObject> m_TuituWarBeastStar;
	UILabel m_TuituWarGoldNum;
	UILabel m_TuituWarCrystalNum;
	UILabel m_TuituWarMarrowNum;
	UILabel m_TuituWarTotalDamage;
	UISprite m_TuituWarReportFight;
	Transform m_TuituWarExpenseSoliderList;
	Transform m_TuituWarPerfect;
	UISlicedSprite m_TuituWarBeastRarity;
	UISlicedSprite m_TuituWarBeastIcon;
	Transform m_TuituWarBeast;

	Transform m_AccountBindOpen;
	Transform m_AccountBindPanel;
	Transform m_OpenAccountBindBtn;
	UIInput m_EmailInput;
	UIInput m_PasswordInput;
	bool m_isAccountBindShow;
	bool m_isLoginRequest;
	bool m_isNewbieGuide;
	bool m_isVisitUser;
	bool isNoticeShow;

	Transform m_FindPasswordPanel;
	Transform m_UserLoginPanel;
	Transform m_NetLoginPanel;
	UIInput m_LoginEmailInput;
	UIInput m_LoginPasswordInput;
	UIInput m_FindPasswordEmailInput;
	UIInput m_NetLoginAccountInput;
	Transform m_FindPasswordBtn;
	UISprite m_FindPassWordBtnBG;
	Transform m_NetLoginBtn;
	Transform m_OtherAccountsBtn;
	UISprite m_OtherAccountBtnBG;
	Transform m_91CenterBtn;
	Transform m_LoginPanelBG;
	UILabel m_GAME_VERSION;
	Transform m_StartGame;
	Transform m_LogoName;
	Transform m_LoginBoxPanel;

	public int ScreenWidth
	{
		get { return Screen.width; }
	}

	public int ScreenHeigth
	{
		get { return Screen.height; }
	}

	/// <summary>
	/// Setting the instance in Awake lets other components use UIMain.instance in their own Start
	/// without the name lookup.
	/// </summary>
	void Awake()
	{
		sInstance = this;
		mGameData = GameData.instance;
	}

	/// <summary>
	/// mUIReference must be set before any init method reads it. m_LoginBoxPanel must be found
	/// before ShowLoginPanel, which deactivates it. SelfAdapt gets the width relative to 1024, so a
	/// 2048-pixel screen passes 2.0.
	/// </summary>
	void Start()
	{
		mUIReference = UIReference.instance;
		Main_Camera = SceneReference.instance.Main_Camera;
		LoginPanelInit();
		LoginPanelBtnInit();
		m_LoginBoxPanel = mUIReference.LoginPanel.Find("LoginBoxPanel");
		AccountBindInit();
		MailInit();
		RankItemInit();
		RankGuildItemInit();
		PlayerActionInit();
		InitTuituWarOver();
		CurraheeInit();
		InitSystemSetingData();
		DailyRewardManager.Instance.SelfAdapt(ScreenWidth / 1024f);
		OpenCloseMainUIPanel(false);
		ShowLoginPanel();
	}

	void Update()
	{
		UpdateProtectTime();
		ShowCBOperateUpdate();
		// The label is hidden once, on the frame the timer crosses zero. Afterwards mPromptTime
		// stays at or below zero, so this branch is skipped until the next prompt.
		if (mPromptTime > 0)
		{
			mPromptTime -= Time.deltaTime;
			if (mPromptTime <= 0)
				mUIReference.PromptLabel.gameObject.active = false;
		}
	}

	#region UI state
	// Leaving the player actions takes their buttons away.
	public void ChangeUIState(UI_State state)
	{
		// The recovery also runs when PlayerAction_State is set again while already current.
		if (mCurState == UI_State.PlayerAction_State)
			RecoverPlayerActions();
		mCurState = state;
	}

	public void ExitUIState()
	{
		ChangeUIState(UI_State.Main_State);
	}
	#endregion

	#region Prompt
	public void PopPromptMessage(int id)
	{
		PopPromptText(LanguageConfig.GetText(id));
	}

	public void PopPromptMessage(int id, int num)
	{
		// A single number is wrapped in a list, so only the first "%d" of the text is filled.
		PopPromptText(ConvertReplaceString(LanguageConfig.GetText(id), new List<int>() { num }));
	}

	public void PopPromptMessage(int id, List<string> strs)
	{
		PopPromptText(ConvertReplaceString(LanguageConfig.GetText(id), strs));
	}

	/// <summary>
	/// A new prompt replaces any shown text and restarts the full PromptSeconds countdown.
	/// </summary>
	void PopPromptText(string text)
	{
		Debug.Log("Prompt: " + text);
		mUIReference.PromptLabel.text = text;
		mUIReference.PromptLabel.gameObject.active = true;
		mPromptTime = PromptSeconds;
	}

	public string ConvertReplaceString(string text, List<int> nums)
	{
		return ConvertReplaceString(text, nums, new List<string>());
	}

	public string ConvertReplaceString(string text, List<string> strs)
	{
		return ConvertReplaceString(text, new List<int>(), strs);
	}

	/// <summary>
	/// Each "%d" of the text takes the next number, each "%s" the next string.
	/// </summary>
	public string ConvertReplaceString(string text, List<int> nums, List<string> strs)
	{
		System.Text.StringBuilder sb = new System.Text.StringBuilder();
		int n = 0;
		int s = 0;
		for (int i = 0; i < text.Length; i++)
		{
			if (text[i] == '%' && i + 1 < text.Length && text[i + 1] == 'd' && n < nums.Count)
			{
				sb.Append(nums[n++]);
				// Skips the type letter so it is not copied after the value.
				i++;
			}
			else if (text[i] == '%' && i + 1 < text.Length && text[i + 1] == 's' && s < strs.Count)
			{
				sb.Append(strs[s++]);
				i++;
			}
			else
			{
				sb.Append(text[i]);
			}
		}
		return sb.ToString();
	}
	#endregion

	#region Main panels
	public void OpenCloseMainUIPanel(bool isOpen)
	{
		// The panel is hidden by moving it 2500 units aside rather than by deactivation, so its
		// objects stay active while the login panel shows.
		mUIReference.MainUIPanel.localPosition = new Vector3(isOpen ? 0 : 2500, 0, 0);
	}

	public void HideDailyRewardButton()
	{
		mUIReference.DailyRewardBtn.gameObject.SetActiveRecursively(false);
	}

	// The activity button's name in the current language.
	private void RefreshWorldBthName()
	{
		mUIReference.DailyRewardBtnName.text = LanguageConfig.GetText(700601);
	}

	private void OpenHelpPanel(int t)
	{
		mUIReference.HelpPanel.gameObject.SetActiveRecursively(true);
		// t picks the HelpConfig entry whose TextID is looked up in the current language.
		mUIReference.HelpText.text = LanguageConfig.GetText(HelpConfig.Dict[t].TextID);
	}

	public void HelpPanelCloseBtnFunc()
	{
		mUIReference.HelpPanel.gameObject.SetActiveRecursively(false);
	}

	// The settings button.
	public void SystemSetBtnFunc()
	{
		OpenSystemSetPanel();
	}

	/// <summary>
	/// This method and the three after it all close through OpenCloseConsumePanel(false).
	/// </summary>
	private void CloseShop()
	{
		OpenCloseConsumePanel(false);
	}

	private void CloseInShop()
	{
		OpenCloseConsumePanel(false);
	}

	private void CloseReserachShop()
	{
		OpenCloseConsumePanel(false);
	}

	private void CloseGuildUpgradeUIPanel()
	{
		OpenCloseConsumePanel(false);
	}
	#endregion

	#region Login
	void ShowLoginPanel()
	{
		// Activating recursively also turns on every sub-panel, so the next lines switch those
		// back off and leave only the bare login panel.
		mUIReference.LoginPanel.gameObject.SetActiveRecursively(true);
		m_FindPasswordPanel.gameObject.SetActiveRecursively(false);
		m_UserLoginPanel.gameObject.SetActiveRecursively(false);
		m_NetLoginPanel.gameObject.SetActiveRecursively(false);
		m_LoginBoxPanel.gameObject.SetActiveRecursively(false);
		LoginPanelBtnInit();
		// Clearing the flag lets a new login request be sent from this screen.
		m_isLoginRequest = false;
	}

	/// <summary>
	/// Mode 1 logs in with this device (GameData's account), mode 2 with an email and password.
	/// </summary>
	public void UserLoginProc(int mode, string account, string password)
	{
		// When the connection fails, no request is sent and the failure comes back through the
		// coroutine.
		if (!NetControl.instance.Connect())
		{
			StartCoroutine(LoginFailNextFrame());
			return;
		}
		// Any mode other than 2 takes the device path, which reads mGameData.Account, so that
		// account must already be set; NetLoginOKBtn sets it first.
		if (mode == 2)
		{
			mGameData.Account = account;
			mGameData.PassWord = password;
			NetBehavior.instance.UserLogin(account, password);
		}
		else
		{
			NetBehavior.instance.UserLoginWithMacCode(mGameData.Account);
		}
	}

	// The callers mark the request after this returns, so a failed connection answers a frame later.
	System.Collections.IEnumerator LoginFailNextFrame()
	{
		yield return null;
		// In NetLoginOKBtn, the flag set after UserLoginProc returns is cleared here one frame
		// later. The waiting box that NetLoginOKBtn opened is hidden again.
		LoginFail(LanguageConfig.GetText(140215));
	}

	public void LoginFail(string error)
	{
		// Hides the waiting box, shows the error as a prompt and frees the flag for a retry.
		m_LoginBoxPanel.gameObject.SetActiveRecursively(false);
		PopPromptText(error);
		m_isLoginRequest = false;
	}

	public void OpenLoginBoxPanel(string title, string text)
	{
		m_LoginBoxPanel.gameObject.SetActiveRecursively(true);
		// The box needs children named "Title" and "Text" that carry UILabel components.
		m_LoginBoxPanel.Find("Title").GetComponent<UILabel>().text = title;
		m_LoginBoxPanel.Find("Text").GetComponent<UILabel>().text = text;
	}

	// The loading after a login is over: the city and the main HUD replace the login panel.
	public void LoginLoadingOver()
	{
		m_isLoginRequest = false;
		mUIReference.LoginPanel.gameObject.SetActiveRecursively(false);
		OpenCloseMainUIPanel(true);
		BuildingManager.instance.BuildCity();
		PlayerGameInfoInit();
		AccountBindProc();
		ReflashMagicStore();
	}

	// Back to the login panel, as after a fresh start.
	public void BackToLogin()
	{
		// Closes the consume panels and clears the city's buildings before the login panel comes
		// back; ShowLoginPanel then resets the request flag.
		AllConsumeClose();
		BuildingManager.instance.ClearBuildings();
		OpenCloseMainUIPanel(false);
		ShowLoginPanel();
	}

	private void OpenFindPasswordPanel()
	{
		m_FindPasswordPanel.gameObject.SetActiveRecursively(true);
		m_FindPasswordPanel.gameObject.animation.Play("appear");
	}

	private void CloseFindPasswordPanelPlayAnim()
	{
		// The panel stays active until the animation's end event calls CloseFindPasswordPanel.
		m_FindPasswordPanel.gameObject.animation.Play("disappear");
	}

	// The end event of the find password panel's "disappear".
	public void CloseFindPasswordPanel()
	{
		m_FindPasswordPanel.gameObject.SetActiveRecursively(false);
	}

	private void OpenUserLoginPanel()
	{
		m_UserLoginPanel.gameObject.SetActiveRecursively(true);
		m_UserLoginPanel.gameObject.animation.Play("appear");
	}

	private void CloseUserLoginPanelPlayAnim()
	{
		m_UserLoginPanel.gameObject.animation.Play("disappear");
	}

	// The end event of the user login panel's "disappear".
	public void CloseUserLoginPanel()
	{
		m_UserLoginPanel.gameObject.SetActiveRecursively(false);
	}

	private void OpenNetLoginPanel()
	{
		m_NetLoginPanel.gameObject.SetActiveRecursively(true);
	}

	// The EDITOR version logs in as any account typed, without a password.
	public void NetLoginOKBtn()
	{
		// Ignores repeated presses while a login request is pending.
		if (m_isLoginRequest)
			return;
		// The account is read from the input's label text and must be stored before UserLoginProc,
		// whose mode 1 logs in with GameData's account.
		mGameData.Account = m_NetLoginAccountInput.label.text;
		NetLoginPanelCloseBtn();
		UserLoginProc(1, null, null);
		// The box opens after the call, so a failed connection still hides it on the next frame.
		OpenLoginBoxPanel(LanguageConfig.GetText(140208), LanguageConfig.GetText(140214));
		m_isLoginRequest = true;
	}

	public void NetLoginPanelCloseBtn()
	{
		m_NetLoginPanel.gameObject.SetActiveRecursively(false);
	}
	#endregion
}
