public enum VERSION_TYPE
{
	EDITOR,
	ANDROID,
	IOS,
	IOS_91
}

// The error values of a refused account bind.
public enum ERROR_BIND_GAME_ACCOUNT
{
	NOHAVE_IN_CNT_APP_USER_ACCOUNT = 1,
	ROLENAME_GUID_WRONG = 2
}

public delegate void TNRN_DELEGATE();

/// <summary>
/// Game constants and settings. The server address and the web paths are settings that point at
/// this machine by default.
/// </summary>
public class GameDefine
{
	public static VERSION_TYPE VERSION = VERSION_TYPE.ANDROID;
	public const string GAME_VERSION = "v1.0.0";
	public const int GAME_PLATFORM = 1;

	public static string SERVER_HOST = "127.0.0.1";
	public static int SERVER_PORT = 9300;
	public static string LAST_GAME_FINDPASSWORD_PATH = "http://127.0.0.1:9301/findpassword";

	public const int RankTotalCount = 100;
	public const int RankPerPageCount = 10;
	public const int BattleReportPerPageCount = 10;

	public const int LoginCameraRotaType = 0;
}

public class GameSystemInfo
{
	public static string DeviceUnique
	{
		get { return UnityEngine.SystemInfo.deviceUniqueIdentifier; }
	}
}
