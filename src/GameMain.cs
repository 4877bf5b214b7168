using UnityEngine;

public class GameMain : MonoBehaviour
{
	static GameMain sInstance;

	public static GameMain instance
	{
		get
		{
			if (sInstance == null)
				sInstance = GameObject.Find("GameMain").GetComponent<GameMain>();
			return sInstance;
		}
	}

	void Awake()
	{
		sInstance = this;
	}

	void Start()
	{
		MoreGameApi.Init();
	}

	/// <summary>
	/// The start button logs in with the account kept from the last email login, else with this
	/// device.
	/// </summary>
	public void GameLoginForStart()
	{
		UIMain ui = UIMain.instance;
		string account = PlayerPrefs.GetString("Account");
		if (account != string.Empty)
		{
			ui.UserLoginProc(2, account, PlayerPrefs.GetString("PassWord"));
		}
		else
		{
			GameData.instance.Account = GameSystemInfo.DeviceUnique;
			ui.UserLoginProc(1, null, null);
		}
		ui.OpenLoginBoxPanel(LanguageConfig.GetText(140208), LanguageConfig.GetText(140214));
		ui.isLoginRequest = true;
	}
}
