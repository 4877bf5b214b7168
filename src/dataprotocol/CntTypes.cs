/*
 * Defines the client's data records: rank and activity entries filled by DataConvert, and protobuf
 * contracts for magic stocks, mail, fight reports, beasts, buildings, debris and queues that
 * arrive inside protocol messages as they are.
 */
using System;
using ProtoBuf;

namespace dataprotocol {
	/// <summary>
	/// Values follow position: LOSE is 0 and WIN is 1.
	/// </summary>
	public enum RESULT { LOSE, WIN }

	/// <summary>
	/// Plain class with no contract, filled field by field from PtUserRankInfo.
	/// </summary>
	public class CntUserRankInfo {
		public int UserID;
		public int RankNo;
		public int LastRankNo;
		public string RoleName;
		public int Level;
		public int RankInt;
		public int Icon;
		public int Gender;
	}

	public class CntActivityInfo {
		public int ActivityID;
		public byte State;
		public string ActiveParam;
		public string CondDescribe;
		public string AwardDescribe;
	}

	[ProtoContract]
	public class CntUserMagicInfo {
		/// <summary>
		/// The ProtoMember numbers are the field tags on the wire; renumbering or reusing one
		/// breaks reading data the other side writes with the old tags.
		/// </summary>
		[ProtoMember(1)] public int MagicItemID;
		[ProtoMember(2)] public int Num;
		[ProtoMember(3)] public int Level;
	}

	[ProtoContract]
	public class CntUserMailInfo {
		[ProtoMember(1)] public int MailID;
		[ProtoMember(2)] public int SendUserID;
		[ProtoMember(3)] public string Title;
		[ProtoMember(4)] public string Context;
		[ProtoMember(5)] public string SendTime;
		/// <summary>
		/// Read flag kept as a byte, like the other flags here except HasReplay.
		/// </summary>
		[ProtoMember(6)] public byte IsReaded;
	}

	[ProtoContract]
	public class CntUserFightReportInfo {
		[ProtoMember(1)] public int ReportID;
		[ProtoMember(2)] public int RelatedUserID;
		[ProtoMember(3)] public string RelatedUserName;
		[ProtoMember(4)] public int FightResult;
		[ProtoMember(5)] public byte FightBackState;
		[ProtoMember(6)] public string FightTime;
		[ProtoMember(7)] public int Gold;
		[ProtoMember(8)] public int Crystal;
		[ProtoMember(9)] public int Marrow;
		[ProtoMember(10)] public int Percentage;
		/// <summary>
		/// HasReplay is the only bool among these contracts; the other flags are bytes.
		/// </summary>
		[ProtoMember(11)] public bool HasReplay;
	}

	[ProtoContract]
	public class CntUserBeastInfo {
		[ProtoMember(1)] public int BeastID;
		[ProtoMember(2)] public int BeastItemID;
		[ProtoMember(3)] public string Icon;
		[ProtoMember(4)] public int Rarity;
		[ProtoMember(5)] public int Ququality;
	}

	/// <summary>
	/// Reused as it stands in both PtCntUserInfo.Builds and PtFightBaseInfo.Builds, so a change
	/// here changes both messages.
	/// </summary>
	[ProtoContract]
	public class CntUserBuildInfo {
		[ProtoMember(1)] public int BuildID;
		[ProtoMember(2)] public int BuildItemID;
		[ProtoMember(3)] public int Level;
		[ProtoMember(4)] public int PosX;
		[ProtoMember(5)] public int PosY;
		[ProtoMember(6)] public int Gold;
		[ProtoMember(7)] public int Crystal;
		[ProtoMember(8)] public int Marrow;
		// The crystal tower's mode: 0 up, 1 down.
		[ProtoMember(9)] public int State;
	}

	[ProtoContract]
	public class CntUserDebrisInfo {
		[ProtoMember(1)] public int DebrisID;
		[ProtoMember(2)] public int DebrisItemID;
		[ProtoMember(3)] public int PosX;
		[ProtoMember(4)] public int PosY;
	}

	/// <summary>
	/// One training or brewing order: Count units of ItemID, NeedTime seconds each; LeftTime is what
	/// is left of the unit in work.
	/// </summary>
	[ProtoContract]
	public class CntUserQueueInfo {
		[ProtoMember(1)] public int ItemID;
		[ProtoMember(2)] public int Count;
		[ProtoMember(3)] public int NeedTime;
		[ProtoMember(4)] public int LeftTime;
	}
}
