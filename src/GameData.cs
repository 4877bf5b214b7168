/*
 * Device settings live in static fields read from PlayerPrefs. Per-login player state lives in the
 * lazily created instance and is filled by the Receive_* handlers from server messages.
 * Receive_UserInfo needs MagicInfoConfig loaded, since it looks up each magic's space, and it also
 * sets GameTimeManager's server offset. ClearUserData empties the lists on a return to login.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using protocol;
using dataprotocol;

/// <summary>
/// The settings kept on the device and the player's data loaded from the server.
/// </summary>
public class GameData
{
	static GameData sInstance;

	public static GameData instance
	{
		get
		{
			if (sInstance == null)
				sInstance = new GameData();
			return sInstance;
		}
	}

	public static LanguageConfig.ELanguage LanguageType;
	public static LanguageConfig.ELanguage LocalLanguage;
	public static bool IsMusicON;
	public static bool IsSoundON;

	public int UserID;
	public int GuildID;
	public string Account;
	public string PassWord;
	public string PlayerName;
	public int Vip;
	public int PlayerLevel;
	public int PlayerExp;
	public int Honor;
	public int Cash;
	public int Gold;
	public int Crystal;
	public int Marrow;
	public int Max_Gold;
	public int Max_Crystal;
	public int Max_Marrow;
	public int People;
	public int Max_People;
	public int Magics;
	public int Max_Magics;
	public int PredictMagics;
	public int RemainQueues;
	public int TotalQueues;
	public DateTime ProtectStartTime;
	public int ProtectHoldSeconds;

	public List<CntUserBuildInfo> BuildInfoList = new List<CntUserBuildInfo>();
	public List<CntUserDebrisInfo> DebrisInfoList = new List<CntUserDebrisInfo>();
	public Dictionary<int, CntUserMagicInfo> BuildMagicInfoDict = new Dictionary<int, CntUserMagicInfo>();
	public List<CntUserQueueInfo> TroopQueue = new List<CntUserQueueInfo>();
	public List<CntUserQueueInfo> MagicQueue = new List<CntUserQueueInfo>();
	public List<PtCntUserTaskInfo> TaskList = new List<PtCntUserTaskInfo>();
	public List<CntUserMailInfo> MailList = new List<CntUserMailInfo>();
	public List<CntUserFightReportInfo> FightReportList = new List<CntUserFightReportInfo>();
	public List<CntUserRankInfo> rankList = new List<CntUserRankInfo>();
	public List<CntUserRankInfo> GuildRankList = new List<CntUserRankInfo>();

	// The base of the pass war: its name, buildings, debris, loot and beast.
	public string TuituStageName;
	public Dictionary<int, CntUserBuildInfo> TuituBuildInfos;
	public Dictionary<int, CntUserDebrisInfo> TuituDebrisInfos;
	public int TotalTuituGold;
	public int TotalTuituCrystal;
	public int TotalTuituMarrow;
	public CntUserBeastInfo TuituBeastInfo = new CntUserBeastInfo();

	/// <summary>
	/// The language and sound settings: those saved on the device, else the system language with
	/// music and sound on.
	/// </summary>
	public void Init()
	{
		// Any system language other than Chinese, French for example, maps to English.
		LocalLanguage = Application.systemLanguage == SystemLanguage.Chinese ? LanguageConfig.ELanguage.China : LanguageConfig.ELanguage.English;
		// The saved int is cast straight back to the enum, with no range check.
		LanguageType = PlayerPrefs.HasKey("LanguageType") ? (LanguageConfig.ELanguage)PlayerPrefs.GetInt("LanguageType") : LocalLanguage;
		// Default 1 means a missing key counts as on.
		IsMusicON = PlayerPrefs.GetInt("MusicON", 1) == 1;
		IsSoundON = PlayerPrefs.GetInt("SoundON", 1) == 1;
	}

	public void Receive_UserInfo(PtCntUserInfo info)
	{
		UserID = info.UserID;
		GuildID = info.GuildID;
		PlayerName = info.RoleName;
		Vip = info.Vip;
		PlayerLevel = info.Level;
		PlayerExp = info.Exp;
		Honor = info.Honor;
		Cash = info.Cash;
		Gold = info.Gold;
		Crystal = info.Crystal;
		Marrow = info.Marrow;
		Max_Gold = info.MaxGold;
		Max_Crystal = info.MaxCrystal;
		Max_Marrow = info.MaxMarrow;
		People = info.People;
		Max_People = info.MaxPeople;
		Max_Magics = info.MaxMagics;
		RemainQueues = info.RemainQueues;
		TotalQueues = info.TotalQueues;
		// An empty time becomes DateTime.MinValue. SetServerTime then keeps a zero offset.
		ProtectStartTime = ParseTime(info.ProtectStartTime);
		ProtectHoldSeconds = info.ProtectHoldSeconds;
		GameTimeManager.instance.SetServerTime(ParseTime(info.ServerTime));
		BuildInfoList = info.Builds;
		DebrisInfoList = info.Debris;
		TroopQueue = info.TroopQueue;
		MagicQueue = info.MagicQueue;
		BuildMagicInfoDict.Clear();
		Magics = 0;
		foreach (CntUserMagicInfo magic in info.Magics)
		{
			BuildMagicInfoDict[magic.MagicItemID] = magic;
			// Magics is the space in use: 3 of a magic with Space 2 plus 1 with Space 4 gives 10.
			// A MagicItemID missing from BattleDict throws.
			Magics += magic.Num * MagicInfoConfig.BattleDict[magic.MagicItemID].Space;
		}
		PredictMagics = Magics;
		foreach (CntUserQueueInfo q in MagicQueue)
			PredictMagics += q.Count * MagicInfoConfig.BattleDict[q.ItemID].Space;
	}

	// Times travel as "yyyy-MM-dd HH:mm:ss".
	static DateTime ParseTime(string time)
	{
		// A string in any other layout makes ParseExact throw FormatException.
		return string.IsNullOrEmpty(time) ? DateTime.MinValue : DateTime.ParseExact(time, "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
	}

	public void Receive_RankInfo(PtUserRankList list)
	{
		// Appends without clearing, so repeated replies add up until ClearUserData.
		foreach (PtUserRankInfo info in list.Items)
			rankList.Add(DataConvert.PtCntUserRankInfo2C(info));
	}

	public void Receive_GuildRankInfo(PtUserRankList list)
	{
		foreach (PtUserRankInfo info in list.Items)
			GuildRankList.Add(DataConvert.PtCntUserRankInfo2C(info));
	}

	public void Receive_MyPtCntUserTaskInfo(ref PtCntUserTaskList list)
	{
		TaskList = list.Items;
	}

	// The loot of a pass war is all that its buildings hold.
	public void Receive_TuituInfo(Dictionary<int, CntUserBuildInfo> builds, Dictionary<int, CntUserDebrisInfo> debris)
	{
		TuituBuildInfos = builds;
		TuituDebrisInfos = debris;
		TotalTuituGold = 0;
		TotalTuituCrystal = 0;
		TotalTuituMarrow = 0;
		// Only buildings count toward the totals; debris adds nothing.
		foreach (CntUserBuildInfo build in builds.Values)
		{
			TotalTuituGold += build.Gold;
			TotalTuituCrystal += build.Crystal;
			TotalTuituMarrow += build.Marrow;
		}
	}

	// What a login loaded, dropped when the player goes back to the login panel.
	public void ClearUserData()
	{
		// Resources, level and name stay until the next Receive_UserInfo overwrites them, and the
		// pass-war fields are not touched.
		UserID = 0;
		GuildID = 0;
		BuildInfoList = new List<CntUserBuildInfo>();
		DebrisInfoList = new List<CntUserDebrisInfo>();
		TroopQueue = new List<CntUserQueueInfo>();
		MagicQueue = new List<CntUserQueueInfo>();
		// The dictionary and rank lists are cleared in place rather than replaced, so any
		// reference already held sees them empty.
		BuildMagicInfoDict.Clear();
		TaskList = new List<PtCntUserTaskInfo>();
		MailList = new List<CntUserMailInfo>();
		FightReportList = new List<CntUserFightReportInfo>();
		rankList.Clear();
		GuildRankList.Clear();
	}
}
