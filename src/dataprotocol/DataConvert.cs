/*
 * Copies protocol records into client records field by field; ActivityType is not carried over to
 * CntActivityInfo.
 */
using System.Collections.Generic;
using protocol;

namespace dataprotocol {
	/// <summary>
	/// Turns protocol data (Pt*) into the client's data (Cnt*).
	/// </summary>
	public static class DataConvert {
		/// <summary>
		/// Returns a new object; pt itself is not kept.
		/// </summary>
		public static CntUserRankInfo PtCntUserRankInfo2C(PtUserRankInfo pt) {
			CntUserRankInfo c = new CntUserRankInfo();
			c.UserID = pt.UserID;
			c.RankNo = pt.RankNo;
			c.LastRankNo = pt.LastRankNo;
			c.RoleName = pt.RoleName;
			c.Level = pt.Level;
			c.RankInt = pt.RankInt;
			c.Icon = pt.Icon;
			c.Gender = pt.Gender;
			return c;
		}

		/// <summary>
		/// Builds a new list in the order of list.Items, and an empty Items gives an empty result.
		/// The ref parameter is only read.
		/// </summary>
		public static List<CntActivityInfo> PtActivityInfoList2C(ref PtCntActivityList list) {
			List<CntActivityInfo> result = new List<CntActivityInfo>();
			foreach (PtCntActivityInfo pt in list.Items) {
				CntActivityInfo c = new CntActivityInfo();
				c.ActivityID = pt.ActivityID;
				c.State = pt.State;
				c.ActiveParam = pt.ActiveParam;
				c.CondDescribe = pt.CondDescribe;
				c.AwardDescribe = pt.AwardDescribe;
				result.Add(c);
			}
			return result;
		}
	}
}
