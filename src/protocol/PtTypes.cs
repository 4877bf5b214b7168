/*
 * Defines the protocol's enums and protobuf records. Each contract class lists its fields with tag
 * numbers. List wrappers hold an Items list, some with Count and an indexer. Several records embed
 * client types from dataprotocol unchanged, so the same class is both a wire format and client
 * data.
 */
using System.Collections.Generic;
using ProtoBuf;
using dataprotocol;

namespace protocol {
	/// <summary>
	/// Values follow declaration order from 0, so EURT_Unknown is 0, EURT_Honor 1 and
	/// EURT_GuildHonor 3.
	/// </summary>
	public enum EnumUserRankType { EURT_Unknown, EURT_Honor, EURT_UserLevel, EURT_GuildHonor }

	public enum EnumMoneyType { EMT_Unknown, EMT_Cash, EMT_Gold, EMT_Crystal }

	/// <summary>
	/// EAT_DayPresent4Charge is 1, the value a one-byte activity type would carry for it.
	/// </summary>
	public enum EnumActivityType { EAT_Unknown, EAT_DayPresent4Charge }

	// An award can be taken only in state 0 (DailyRewardManager.GetActivityRewardButton).
	public enum EnumActivityAwardState { EAAS_CanTake, EAAS_CanNotTake, EAAS_Taked }

	[ProtoContract]
	public class PtKeyValueInfo {
		/// <summary>
		/// Every fail handler in the protocol decoders receives one of these as its first argument.
		/// </summary>
		[ProtoMember(1)] public int Key;
		[ProtoMember(2)] public int Value;
	}

	[ProtoContract]
	public class PtUserRankInfo {
		[ProtoMember(1)] public int UserID;
		[ProtoMember(2)] public int RankNo;
		[ProtoMember(3)] public int LastRankNo;
		[ProtoMember(4)] public string RoleName;
		[ProtoMember(5)] public int Level;
		[ProtoMember(6)] public int RankInt;
		[ProtoMember(7)] public int Icon;
		[ProtoMember(8)] public int Gender;
	}

	[ProtoContract]
	public class PtUserRankList {
		/// <summary>
		/// Initialized so that Items is not null after construction, even when a message carries no
		/// entries.
		/// </summary>
		[ProtoMember(1)] public List<PtUserRankInfo> Items = new List<PtUserRankInfo>();
		public int Count { get { return Items.Count; } }
		/// <summary>
		/// Out-of-range indexes throw, as List does.
		/// </summary>
		public PtUserRankInfo this[int i] { get { return Items[i]; } }
	}

	[ProtoContract]
	public class PtCntUserTaskInfo {
		[ProtoMember(1)] public int TaskID;
		/// <summary>
		/// The finished and taken flags are bytes rather than bools.
		/// </summary>
		[ProtoMember(2)] public byte IsFinished;
		[ProtoMember(3)] public byte IsTaked;
	}

	[ProtoContract]
	public class PtCntUserTaskList {
		[ProtoMember(1)] public List<PtCntUserTaskInfo> Items = new List<PtCntUserTaskInfo>();
	}

	[ProtoContract]
	public class PtCntActivityInfo {
		[ProtoMember(1)] public int ActivityID;
		/// <summary>
		/// ActivityType is dropped when DataConvert copies this into CntActivityInfo.
		/// </summary>
		[ProtoMember(2)] public byte ActivityType;
		[ProtoMember(3)] public byte State;
		[ProtoMember(4)] public string ActiveParam;
		[ProtoMember(5)] public string CondDescribe;
		[ProtoMember(6)] public string AwardDescribe;
	}

	[ProtoContract]
	public class PtCntActivityList {
		[ProtoMember(1)] public List<PtCntActivityInfo> Items = new List<PtCntActivityInfo>();
		/// <summary>
		/// Count only; unlike PtUserRankList there is no indexer, so go through Items.
		/// </summary>
		public int Count { get { return Items.Count; } }
	}

	[ProtoContract]
	public class PtCntUserGoodsList { }

	[ProtoContract]
	public class PtCntGoodsMallList { }

	[ProtoContract]
	public class PtCntUserGameLogList { }

	/// <summary>
	/// The player's data sent with a login OK.
	/// </summary>
	[ProtoContract]
	public class PtCntUserInfo {
		[ProtoMember(1)] public int UserID;
		[ProtoMember(2)] public int GuildID;
		[ProtoMember(3)] public string RoleName;
		[ProtoMember(4)] public int Vip;
		[ProtoMember(5)] public int Level;
		[ProtoMember(6)] public int Exp;
		[ProtoMember(7)] public int Honor;
		[ProtoMember(8)] public int Cash;
		[ProtoMember(9)] public int Gold;
		[ProtoMember(10)] public int Crystal;
		[ProtoMember(11)] public int Marrow;
		[ProtoMember(12)] public int MaxGold;
		[ProtoMember(13)] public int MaxCrystal;
		[ProtoMember(14)] public int MaxMarrow;
		[ProtoMember(15)] public int People;
		[ProtoMember(16)] public int MaxPeople;
		[ProtoMember(17)] public int MaxMagics;
		[ProtoMember(18)] public int RemainQueues;
		[ProtoMember(19)] public int TotalQueues;
		/// <summary>
		/// The protection start and server time are strings; only ProtectHoldSeconds is numeric.
		/// </summary>
		[ProtoMember(20)] public string ProtectStartTime;
		[ProtoMember(21)] public int ProtectHoldSeconds;
		[ProtoMember(22)] public string ServerTime;
		[ProtoMember(23)] public List<CntUserBuildInfo> Builds = new List<CntUserBuildInfo>();
		[ProtoMember(24)] public List<CntUserMagicInfo> Magics = new List<CntUserMagicInfo>();
		/// <summary>
		/// Troop and magic queues share the CntUserQueueInfo record.
		/// </summary>
		[ProtoMember(25)] public List<CntUserQueueInfo> TroopQueue = new List<CntUserQueueInfo>();
		[ProtoMember(26)] public List<CntUserQueueInfo> MagicQueue = new List<CntUserQueueInfo>();
		[ProtoMember(27)] public List<CntUserDebrisInfo> Debris = new List<CntUserDebrisInfo>();
	}

	[ProtoContract]
	public class PtCntUserMailList {
		/// <summary>
		/// Holds client mail records directly, without a separate protocol type per mail.
		/// </summary>
		[ProtoMember(1)] public List<CntUserMailInfo> Items = new List<CntUserMailInfo>();
	}

	[ProtoContract]
	public class PtCntUserFightReportList {
		[ProtoMember(1)] public List<CntUserFightReportInfo> Items = new List<CntUserFightReportInfo>();
	}

	/// <summary>
	/// The base a fight is fought against: its owner, buildings, debris and beast.
	/// </summary>
	[ProtoContract]
	public class PtFightBaseInfo {
		[ProtoMember(1)] public int UserID;
		[ProtoMember(2)] public string RoleName;
		[ProtoMember(3)] public List<CntUserBuildInfo> Builds = new List<CntUserBuildInfo>();
		[ProtoMember(4)] public List<CntUserDebrisInfo> Debris = new List<CntUserDebrisInfo>();
		/// <summary>
		/// Beast has no initializer, so it is null unless it is set or read from a message that has
		/// it.
		/// </summary>
		[ProtoMember(5)] public CntUserBeastInfo Beast;
	}
}
