/*
 * Decodes the replies for buying cash, buying gold and crystal with cash, buying build queues and
 * fight protection, activity lists and day-charge awards, given cash and VIP resource awards, and
 * builds the matching requests. Every fail reply starts with a PtKeyValueInfo error record, and
 * all but the VIP award fail then carry fields named as in the matching request. The decoder reads
 * fields in the exact order of each handler's parameters. Several requests lead with an int
 * orderid, and the parameter types fix each field's width on the wire, since ProtoMessage.Build
 * writes a byte as one byte and an int as four.
 */
namespace protocol {
	/// <summary>
	/// Mall, purchase, activity and VIP award messages: the requests NetMall sends and the replies it
	/// handles.
	/// </summary>
	public class MallProto {
		public class ClientRequest {
			public interface IReceiveRequest {
				void On_LS2C_BuyCashOnAppleFail(PtKeyValueInfo errinfo, string productID, string receiptdata, int sessionID);
				void On_LS2C_BuyCashOnAppleOK(string productID, int cashnum, string receiptdata, string transactionid, int sessionID);
				void On_LS2C_BuyCashOnWebOK(int buyInCash, int sessionID);
				void On_LS2C_CashBuyGoldFail(PtKeyValueInfo errinfo, int buygoldnum, string callfor, int sessionID);
				void On_LS2C_CashBuyGoldOK(int buygoldnum, string callfor, int addgold, int buytimes, byte addpowernum, int consumedcash, int sessionID);
				void On_LS2C_CashBuyCrystalFail(PtKeyValueInfo errinfo, int buycrystalnum, string callfor, int sessionID);
				void On_LS2C_CashBuyCrystalOK(int buycrystalnum, string callfor, int addcrystal, int buytimes, byte addpowernum, int consumedcash, int sessionID);
				void On_LS2C_BuyBuildQueueFail(PtKeyValueInfo errinfo, int consumedCash, int sessionID);
				void On_LS2C_BuyBuildQueueOK(int consumedCash, int leftCash, byte addQueues, int sessionID);
				void On_LS2C_BuyFightProtectFail(PtKeyValueInfo errinfo, byte fightProtectID, int sessionID);
				void On_LS2C_BuyFightProtectOK(byte fightProtectID, int consumedCash, int leftCash, int addProtectMinutes, string protectStartTime, int protectHoldSeconds, int buyProtectCoolMinutes, int sessionID);
				void On_LS2C_GetActivityListFail(PtKeyValueInfo errinfo, byte activityType, int sessionID);
				void On_LS2C_GetActivityListOK(byte activityType, PtCntActivityList activityList, int sessionID);
				void On_LS2C_TakeDayPresent4ChargeAwardFail(PtKeyValueInfo errinfo, int activityID, int sessionID);
				void On_LS2C_TakeDayPresent4ChargeAwardOK(int activityID, PtCntActivityInfo activityinfo, int awardcash, int sessionID);
				void On_LS2C_CntGiveCashFail(PtKeyValueInfo errinfo, int cashnum, string givefor, int sessionID);
				void On_LS2C_CntGiveCashOK(int cashnum, string givefor, int addcash, int sessionID);
				void On_LS2C_QueryVipRescAwardResult(byte isTaked, int awardGold, int awardCrystal, int sessionID);
				void On_LS2C_VipRescAwardFail(PtKeyValueInfo errinfo, int sessionID);
				void On_LS2C_VipRescAwardOK(int awardGold, int awardCrystal, int sessionID);
			}

			public static bool Decode(ProtoReader m, IReceiveRequest r, int sid) {
				switch (m.Id) {
				// Product id then receipt data, the same two strings the Apple request sends.
				case METHODS.ID_LS2C_BuyCashOnAppleFail: r.On_LS2C_BuyCashOnAppleFail(m.Read<PtKeyValueInfo>(), m.ReadString(), m.ReadString(), sid); break;
				// OK order is product id, cash amount, receipt data and transaction id: a string,
				// an int, then two strings.
				case METHODS.ID_LS2C_BuyCashOnAppleOK: r.On_LS2C_BuyCashOnAppleOK(m.ReadString(), m.ReadInt(), m.ReadString(), m.ReadString(), sid); break;
				// Carries only the cash bought; no request built here leads to this reply.
				case METHODS.ID_LS2C_BuyCashOnWebOK: r.On_LS2C_BuyCashOnWebOK(m.ReadInt(), sid); break;
				case METHODS.ID_LS2C_CashBuyGoldFail: r.On_LS2C_CashBuyGoldFail(m.Read<PtKeyValueInfo>(), m.ReadInt(), m.ReadString(), sid); break;
				// Six fields: requested gold, the callfor string, gold added, buy count, the
				// one-byte addpowernum and cash consumed; the crystal OK below uses the same
				// layout.
				case METHODS.ID_LS2C_CashBuyGoldOK: r.On_LS2C_CashBuyGoldOK(m.ReadInt(), m.ReadString(), m.ReadInt(), m.ReadInt(), m.ReadByte(), m.ReadInt(), sid); break;
				case METHODS.ID_LS2C_CashBuyCrystalFail: r.On_LS2C_CashBuyCrystalFail(m.Read<PtKeyValueInfo>(), m.ReadInt(), m.ReadString(), sid); break;
				case METHODS.ID_LS2C_CashBuyCrystalOK: r.On_LS2C_CashBuyCrystalOK(m.ReadInt(), m.ReadString(), m.ReadInt(), m.ReadInt(), m.ReadByte(), m.ReadInt(), sid); break;
				case METHODS.ID_LS2C_BuyBuildQueueFail: r.On_LS2C_BuyBuildQueueFail(m.Read<PtKeyValueInfo>(), m.ReadInt(), sid); break;
				// Consumed and left cash are ints, and the added queue count is a single byte.
				case METHODS.ID_LS2C_BuyBuildQueueOK: r.On_LS2C_BuyBuildQueueOK(m.ReadInt(), m.ReadInt(), m.ReadByte(), sid); break;
				case METHODS.ID_LS2C_BuyFightProtectFail: r.On_LS2C_BuyFightProtectFail(m.Read<PtKeyValueInfo>(), m.ReadByte(), sid); break;
				// Reads the protect id byte, consumed and left cash, added minutes, the start time
				// string, then hold seconds and cooldown minutes.
				case METHODS.ID_LS2C_BuyFightProtectOK: r.On_LS2C_BuyFightProtectOK(m.ReadByte(), m.ReadInt(), m.ReadInt(), m.ReadInt(), m.ReadString(), m.ReadInt(), m.ReadInt(), sid); break;
				case METHODS.ID_LS2C_GetActivityListFail: r.On_LS2C_GetActivityListFail(m.Read<PtKeyValueInfo>(), m.ReadByte(), sid); break;
				// The activity list can be turned into client records with
				// DataConvert.PtActivityInfoList2C.
				case METHODS.ID_LS2C_GetActivityListOK: r.On_LS2C_GetActivityListOK(m.ReadByte(), m.Read<PtCntActivityList>(), sid); break;
				case METHODS.ID_LS2C_TakeDayPresent4ChargeAwardFail: r.On_LS2C_TakeDayPresent4ChargeAwardFail(m.Read<PtKeyValueInfo>(), m.ReadInt(), sid); break;
				// The updated activity record sits between the activity id and the award cash.
				case METHODS.ID_LS2C_TakeDayPresent4ChargeAwardOK: r.On_LS2C_TakeDayPresent4ChargeAwardOK(m.ReadInt(), m.Read<PtCntActivityInfo>(), m.ReadInt(), sid); break;
				case METHODS.ID_LS2C_CntGiveCashFail: r.On_LS2C_CntGiveCashFail(m.Read<PtKeyValueInfo>(), m.ReadInt(), m.ReadString(), sid); break;
				case METHODS.ID_LS2C_CntGiveCashOK: r.On_LS2C_CntGiveCashOK(m.ReadInt(), m.ReadString(), m.ReadInt(), sid); break;
				// This one reply serves as the query's result: the isTaked byte and the two award
				// amounts.
				case METHODS.ID_LS2C_QueryVipRescAwardResult: r.On_LS2C_QueryVipRescAwardResult(m.ReadByte(), m.ReadInt(), m.ReadInt(), sid); break;
				case METHODS.ID_LS2C_VipRescAwardFail: r.On_LS2C_VipRescAwardFail(m.Read<PtKeyValueInfo>(), sid); break;
				case METHODS.ID_LS2C_VipRescAwardOK: r.On_LS2C_VipRescAwardOK(m.ReadInt(), m.ReadInt(), sid); break;
				default: return false;
				}
				return true;
			}
		}

		public class ClientCallback {
			public class SendCallback {
				public static byte[] C2LS_BuyCashOnApple(string productID, string receiptdata) { return ProtoMessage.Build(METHODS.ID_C2LS_BuyCashOnApple, productID, receiptdata); }
				public static byte[] C2LS_CashBuyGold(int buygoldnum, string callfor) { return ProtoMessage.Build(METHODS.ID_C2LS_CashBuyGold, buygoldnum, callfor); }
				public static byte[] C2LS_CashBuyCrystal(int buycrystalnum, string callfor) { return ProtoMessage.Build(METHODS.ID_C2LS_CashBuyCrystal, buycrystalnum, callfor); }
				/// <summary>
				/// Both are ints with orderid first, so the body is eight bytes after the id.
				/// </summary>
				public static byte[] C2LS_BuyBuildQueue(int orderid, int consumedCash) { return ProtoMessage.Build(METHODS.ID_C2LS_BuyBuildQueue, orderid, consumedCash); }
				/// <summary>
				/// The four-byte orderid is followed by a single byte for the protect id.
				/// </summary>
				public static byte[] C2LS_BuyFightProtect(int orderid, byte fightProtectID) { return ProtoMessage.Build(METHODS.ID_C2LS_BuyFightProtect, orderid, fightProtectID); }
				public static byte[] C2LS_QueryVipRescAward() { return ProtoMessage.Build(METHODS.ID_C2LS_QueryVipRescAward); }
				public static byte[] C2LS_VipRescAward() { return ProtoMessage.Build(METHODS.ID_C2LS_VipRescAward); }
				/// <summary>
				/// The byte parameter makes this a one-byte field; Build writes an enum argument as
				/// a four-byte int, so the cast to byte matters.
				/// </summary>
				public static byte[] C2LS_GetActivityList(byte activityType) { return ProtoMessage.Build(METHODS.ID_C2LS_GetActivityList, activityType); }
				public static byte[] C2LS_TakeDayPresent4ChargeAward(int activityID) { return ProtoMessage.Build(METHODS.ID_C2LS_TakeDayPresent4ChargeAward, activityID); }
				/// <summary>
				/// A null givefor is written as an empty string by ProtoMessage.Build.
				/// </summary>
				public static byte[] C2LS_CntGiveCash(int orderid, int cashnum, string givefor) { return ProtoMessage.Build(METHODS.ID_C2LS_CntGiveCash, orderid, cashnum, givefor); }
			}
		}
	}
}
