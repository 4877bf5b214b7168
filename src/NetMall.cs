/*
 * Client side of the mall protocol: one lazily created object that handles the server's mall
 * replies and sends mall requests. Each sender builds its request bytes with
 * protocol.MallProto.ClientCallback.SendCallback and passes them to netbase.SendMsg on
 * netbase.m_asSid. The handlers that act push results into other singletons. Apple and web
 * purchases go to SceneMain, and activity and VIP award state goes to DailyRewardManager. Awarded
 * currency is added through SceneMain and announced through UIMain. Failures to buy gold, crystal,
 * a build queue or fight protection all call NetControl.instance.DataExceptionForReStart.
 */
using System;
using System.Linq;
using protocol;
using dataprotocol;

/// <summary>
/// The On_LS2C_ methods take the decoded reply fields plus a sessionID, which none of them reads.
/// </summary>
public class NetMall : protocol.MallProto.ClientRequest.IReceiveRequest
{
	 
	/// <summary>
	/// Shared instance, created on the first read of instance and never reset here.
	/// </summary>
	private static NetMall sInstance = null;

	/// <summary>
	/// Manager references are captured once in the constructor and never refreshed. They hold
	/// whatever each singleton returned when NetMall was first created. Several handlers below call
	/// SceneMain.instance and UIMain.instance directly instead.
	/// </summary>
	private GameData mGameData=null;
	private UIMain mUIMain=null;
	private GameMain mGameMain=null;
	private GuildManager mGuildManager=null;
	private SceneMain mSceneMain=null;
	private BuildingManager mBuildingManager=null;
	private TextManager mTextManager=null;
	private DailyRewardManager mDailyRewardManager=null;
	private GameTimeManager mGameTimeManager=null;

	/// <summary>
	/// Connection used by every sender, copied from NetControl.netbase at construction.
	/// </summary>
	private Netbase netbase = null;
		
	/// <summary>
	/// Private, so the only instance comes from the instance property, which runs this once.
	/// </summary>
	private NetMall() 
	{
		
		netbase = NetControl.netbase;
		mGameData=GameData.instance;
		mUIMain=UIMain.instance;
		mGameMain=GameMain.instance;
		mGuildManager=GuildManager.instance;
		mSceneMain=SceneMain.instance;
		mBuildingManager=BuildingManager.instance;
		mTextManager=TextManager.instance;
		mDailyRewardManager=DailyRewardManager.Instance;
		mGameTimeManager=GameTimeManager.instance;
	}
	
	public static NetMall instance 
	{
		get 
		{
			if(sInstance == null)
			{
				sInstance = new NetMall();
			}
			return sInstance;
		}	
	}
	
	#region	
	public void On_LS2C_OpenGoodsMallResult(int mallid, string viewclass, PtCntGoodsMallList mallgoodslist, int sessionID)
	{
		
	}

	public void On_LS2C_BuyGoodsFail(PtKeyValueInfo errinfo, int mallid, int goodsid, int buynum, EnumMoneyType usemoneytpye, int sessionID)
	{
		
	}

	public void On_LS2C_BuyGoodsOK(int mallid, PtCntUserGoodsList recvedusergoodslist, int sessionID)
	{
		
		
	}

	public void On_LS2C_OpenChestFail(PtKeyValueInfo errinfo, int chestid, string uniqueid, int sessionID)
	{
		
	}

	public void On_LS2C_OpenChestOK(int addcash, int addgold, int addcrystal, PtCntUserGoodsList recvedusergoodslist, int sessionID)
	{
		
		
	}

	public void On_LS2C_OpenGoodsSetFail(PtKeyValueInfo errinfo, int goodssetid, string uniqueid, int sessionID)
	{
		
	}

	public void On_LS2C_OpenGoodsSetOK(PtCntUserGoodsList recvedusergoodslist, int sessionID)
	{
		
		
	}

	public void On_LS2C_GoodsExchangeFail(PtKeyValueInfo errinfo, int targetgoodsid, byte exchangeway, int usedcash, int sessionID)
	{
		
	}

	public void On_LS2C_GoodsExchangeOK(int targetgoodsid, byte exchangeway, int usedcash, int sessionID)
	{
		
	}

	public void On_LS2C_GetGoodsExpiredLogListOK(byte pageno, byte totalpage, PtCntUserGameLogList goodsexpiredloglist, int sessionID)
	{
		
	}

	public void On_LS2C_GetGoodsExpiredLogListFail(PtKeyValueInfo errinfo, byte pageno, int sessionID)
	{
		
	}

	public void On_LS2C_RecoveryGoodsFail(PtKeyValueInfo errinfo, int goodsid, string uniqueid, int backnum, int sessionID)
	{
		
	}

	public void On_LS2C_RecoveryGoodsOK(int goodsid, string uniqueid, int backnum, int sessionID)
	{
		
	}

	public void On_LS2C_RenewGoodsFail(PtKeyValueInfo errinfo, int goodsid, string uniqueid, int sessionID)
	{
		
	}

	public void On_LS2C_RenewGoodsOK(int goodsid, string uniqueid, int sessionID)
	{
		
	}

	public void On_LS2C_ExchangeActiveCardFail(PtKeyValueInfo errinfo, string cardcode, int sessionID)
	{
		
	}

	public void On_LS2C_ExchangeActiveCardOK(string cardcode, int presentgoodsid, int presentnum, PtCntUserGoodsList recvedusergoodslist, int sessionID)
	{
		
		
	}

	/// <summary>
	/// On a rejected Apple purchase, this logs the error value and passes the same productID and
	/// receiptdata to SceneMain.IOSDelectBillRecord.
	/// </summary>
	public void On_LS2C_BuyCashOnAppleFail(PtKeyValueInfo errinfo, string productID, string receiptdata, int sessionID)
	{
		UnityEngine.Debug.Log("On_LS2C_BuyCashOnAppleFail" + errinfo.Value);
		SceneMain.instance.IOSDelectBillRecord(productID,receiptdata);
	}

	/// <summary>
	/// On an accepted Apple purchase, this forwards productID, the granted cashnum and the receipt
	/// to SceneMain. transactionid is not passed on.
	/// </summary>
	public void On_LS2C_BuyCashOnAppleOK(string productID, int cashnum, string receiptdata, string transactionid, int sessionID)
	{
		UnityEngine.Debug.Log("On_LS2C_BuyCashOnAppleOK");
		SceneMain.instance.IOSBuyCashOnAppleOK(productID,cashnum,receiptdata);
	
	}
		
	/// <summary>
	/// Passes the web purchase cash amount straight to SceneMain.BuyCashOnWeb.
	/// </summary>
	public void On_LS2C_BuyCashOnWebOK(int buyInCash, int sessionID)
	{
		SceneMain.instance.BuyCashOnWeb(buyInCash);
	}

	public void On_LS2C_UnlockGoodsFail(PtKeyValueInfo errinfo, int goodsid, int sessionID)
	{
		
	}

	public void On_LS2C_UnlockGoodsOK(int goodsid, int consumedCash,string unlockGoods, int sessionID)
	{
		
		

	}

	public void On_LS2C_ActiveMemberFail(PtKeyValueInfo errinfo, int goodsid, string uniqueid, int sessionID)
	{
		
	}

	public void On_LS2C_ActiveMemberOK(int goodsid, string uniqueid, string memberExpireTime, int sessionID)
	{
		
	}

	/// <summary>
	/// A failure here shows no message. It logs and calls
	/// NetControl.instance.DataExceptionForReStart, and the crystal, build queue and fight
	/// protection failures below follow the same path.
	/// </summary>
	public void On_LS2C_CashBuyGoldFail(PtKeyValueInfo errinfo, int buygoldnum, string callfor, int sessionID)
	{
		UnityEngine.Debug.Log("On_LS2C_CashBuyGoldFail");
		NetControl.instance.DataExceptionForReStart();
	}
	
	/// <summary>
	/// Only consumedcash is logged. addgold, buytimes, addpowernum and the other fields are not
	/// applied in this handler, and the crystal, build queue and fight protection successes below
	/// only log as well.
	/// </summary>
	public void On_LS2C_CashBuyGoldOK(int buygoldnum, string callfor, int addgold, int buytimes, byte addpowernum, int consumedcash, int sessionID)
	{	
		UnityEngine.Debug.Log("On_LS2C_CashBuyGoldOK "+consumedcash);
	}
	
	
	public void On_LS2C_CashBuyCrystalFail(PtKeyValueInfo errinfo, int buycrystalnum, string callfor, int sessionID)
	{
		UnityEngine.Debug.Log("On_LS2C_CashBuyCrystalFail");
		NetControl.instance.DataExceptionForReStart();
	}
	
	public void On_LS2C_CashBuyCrystalOK(int buycrystalnum, string callfor, int addcrystal, int buytimes, byte addpowernum, int consumedcash, int sessionID)
	{
		UnityEngine.Debug.Log("On_LS2C_CashBuyCrystalOK "+consumedcash);

		
	}

	public void On_LS2C_BuyBuildQueueFail(PtKeyValueInfo errinfo, int consumedCash, int sessionID)
	{
		UnityEngine.Debug.Log("On_LS2C_BuyBuildQueueFail"+errinfo.Value);
		NetControl.instance.DataExceptionForReStart();
	}

	public void On_LS2C_BuyBuildQueueOK(int consumedCash, int leftCash, byte addQueues, int sessionID)
	{
		UnityEngine.Debug.Log("On_LS2C_BuyBuildQueueOK");
	}

	public void On_LS2C_BuyFightProtectFail(PtKeyValueInfo errinfo, byte fightProtectID, int sessionID)
	{
		UnityEngine.Debug.Log("On_LS2C_BuyFightProtectFail"+errinfo.Value);
		NetControl.instance.DataExceptionForReStart();
	}

	public void On_LS2C_BuyFightProtectOK(byte fightProtectID, int consumedCash, int leftCash, int addProtectMinutes, string protectStartTime, int protectHoldSeconds, int buyProtectCoolMinutes, int sessionID)
	{
		UnityEngine.Debug.Log("On_LS2C_BuyFightProtectOK");
	}

	/// <summary>
	/// Only a failed EAT_DayPresent4Charge list request changes state, by clearing
	/// CanGetActivityReward. Failures for other activity types are only logged.
	/// </summary>
	public void On_LS2C_GetActivityListFail(PtKeyValueInfo errinfo, byte activityType, int sessionID)
	{
		UnityEngine.Debug.Log("On_LS2C_GetActivityListFail"+errinfo.Value);
		if(activityType==(byte)EnumActivityType.EAT_DayPresent4Charge)
		{
			mDailyRewardManager.CanGetActivityReward=false;
		}
	}

	/// <summary>
	/// Handles only EAT_DayPresent4Charge replies. A non-empty list sets ShowActivityReward and
	/// passes the first entry to SetActivityRaward. It sets CanGetActivityReward only when that
	/// entry's State is EAAS_CanTake, and any other State leaves the flag at its previous value. An
	/// empty list clears CanGetActivityReward but leaves ShowActivityReward unchanged.
	/// </summary>
	public void On_LS2C_GetActivityListOK(byte activityType, PtCntActivityList activityList, int sessionID)
	{
		
		if(activityType==(byte)EnumActivityType.EAT_DayPresent4Charge)
		{
			UnityEngine.Debug.Log("On_LS2C_GetActivityListOK:activityType=*********************************************"+activityType);
			UnityEngine.Debug.Log("On_LS2C_GetActivityListOK:activityList=******************************************"+activityList.Count);
			if(activityList.Count>0)
			{
				mDailyRewardManager.ShowActivityReward=true;
				
				// The whole list is converted, passed by ref, and only element 0 is kept. The
				// Count check above guarantees that index 0 exists.
				CntActivityInfo tempCntActivityInfo=DataConvert.PtActivityInfoList2C(ref activityList)[0];
				mDailyRewardManager.SetActivityRaward(tempCntActivityInfo);
				UnityEngine.Debug.Log("On_LS2C_GetActivityListOK:State=******************************************"+tempCntActivityInfo.State);
				if(tempCntActivityInfo.State==(byte)EnumActivityAwardState.EAAS_CanTake)
				{
					mDailyRewardManager.CanGetActivityReward =true;
				}
					
			}else
			{
				mDailyRewardManager.CanGetActivityReward=false;
			}
			
		}
	}

	public void On_LS2C_TakeGodOfWealthAwardFail(PtKeyValueInfo errinfo, int activityID, int inputCash, int sessionID)
	{
		
	}

	public void On_LS2C_TakeGodOfWealthAwardOK(int activityID, int inputCash, int awardcash, int sessionID)
	{
		
	}

	public void On_LS2C_TakeActivityAwardFail(PtKeyValueInfo errinfo, byte activityType, int activityID, int sessionID)
	{
		
	}

	public void On_LS2C_TakeActivityAwardOK(byte activityType, int activityID, int awardcash, int awardgold, PtCntUserGoodsList awardgoodslist, int sessionID)
	{
		UnityEngine.Debug.Log("On_LS2C_TakeActivityAwardOK"+activityID);
		
	}

	public void On_LS2C_TakeDayPresent4ChargeAwardFail(PtKeyValueInfo errinfo, int activityID, int sessionID)
	{
		UnityEngine.Debug.Log("On_LS2C_TakeDayPresent4ChargeAwardFail"+errinfo.Value);
	}

	/// <summary>
	/// Tells DailyRewardManager first, then credits awardcash with a reason string that includes
	/// the amount, then shows the same amount in a prompt. activityinfo is not read.
	/// </summary>
	public void On_LS2C_TakeDayPresent4ChargeAwardOK(int activityID, PtCntActivityInfo activityinfo, int awardcash, int sessionID)
	{
		
		mDailyRewardManager.GetActivityRewardOK();
		mSceneMain.AddPlayerCashWithReason(awardcash,"充值每日送"+awardcash+"钻石");
		mUIMain.PopPromptMessage(700608,awardcash);
		
	}

	public void On_LS2C_QueryCntGiveCashCloseResult(byte cntGiveCashClose, int sessionID)
	{
		
	}

	public void On_LS2C_CntGiveCashFail(PtKeyValueInfo errinfo, int cashnum, string givefor, int sessionID)
	{
		UnityEngine.Debug.Log("On_LS2C_CntGiveCashFail"+errinfo.Value);
	}

	/// <summary>
	/// Uses addcash, not the requested cashnum, for both the prompt and the amount credited to the
	/// player.
	/// </summary>
	public void On_LS2C_CntGiveCashOK(int cashnum, string givefor, int addcash, int sessionID)
	{
		UIMain.instance.PopPromptMessage(150210, addcash);
		SceneMain.instance.AddPlayerCashWithReason(addcash, "get Free diamonds from Tapjoy");
	}
	
	/// <summary>
	/// An isTaked of 0 makes CanGetPersonReward true, and any non-zero value makes it false.
	/// </summary>
	public void On_LS2C_QueryVipRescAwardResult(byte isTaked, int awardGold, int awardCrystal, int sessionID)
	{
		UnityEngine.Debug.Log("On_LS2C_QueryVipRescAwardResult "+isTaked);
		DailyRewardManager.Instance.CanGetPersonReward=isTaked==0;
	}
	
	public void On_LS2C_VipRescAwardFail(PtKeyValueInfo errinfo, int sessionID)
	{
		UnityEngine.Debug.Log("On_LS2C_VipRescAwardFail"+errinfo.Value);
	}

	/// <summary>
	/// Credits gold and crystal separately, each followed by its own prompt, and only then calls
	/// GetNormalRewardOK.
	/// </summary>
	public void On_LS2C_VipRescAwardOK(int awardGold, int awardCrystal, int sessionID)
	{
		UnityEngine.Debug.Log("On_LS2C_VipRescAwardOK");
		SceneMain.instance.AddPlayerGold(awardGold);
		UIMain.instance.PopPromptMessage(700609, awardGold);

		SceneMain.instance.AddPlayerCrystal(awardCrystal);
		UIMain.instance.PopPromptMessage(700610, awardCrystal);

		DailyRewardManager.Instance.GetNormalRewardOK();
	}


	#endregion

	#region	
	/// <summary>
	/// Each sender below builds the request bytes and sends them on netbase.m_asSid, returning
	/// nothing to the caller.
	/// </summary>
	public void BuyCashOnApple(string productID, string receiptdata)
	{
		byte[] data = protocol.MallProto.ClientCallback.SendCallback.C2LS_BuyCashOnApple(productID, receiptdata);
		netbase.SendMsg( netbase.m_asSid, data );
	}
	#endregion
	
	#region		
	public void CashBuyGold(int buygoldnum, string callfor)
	{
		byte[] data = protocol.MallProto.ClientCallback.SendCallback.C2LS_CashBuyGold(buygoldnum, callfor);
		netbase.SendMsg( netbase.m_asSid, data );
	}
	#endregion
	
	#region		
	public void CashBuyCrystal(int buycrystalnum, string callfor)
	{
		byte[] data = protocol.MallProto.ClientCallback.SendCallback.C2LS_CashBuyCrystal(buycrystalnum, callfor);
		netbase.SendMsg( netbase.m_asSid, data );
	}
	#endregion
	
	#region		
	public void BuyBuildQueue(int consumedCash)
	{
		UnityEngine.Debug.Log("BuyBuildQueue");
		// The pre-increment advances netbase.UsedOrderId and sends the new value. If the counter
		// was 5, this request carries 6 and the counter stays at 6. BuyFightProtect and
		// CntGiveCash draw from the same counter.
		byte[] data = protocol.MallProto.ClientCallback.SendCallback.C2LS_BuyBuildQueue(++netbase.UsedOrderId, consumedCash);
		netbase.SendMsg( netbase.m_asSid, data );
	}
	#endregion
	
	#region		
	public void BuyFightProtect(int fightProtectID)
	{
		// fightProtectID is narrowed to a byte, so only 0 to 255 are sent unchanged, and 256 would
		// go out as 0.
		byte[] data = protocol.MallProto.ClientCallback.SendCallback.C2LS_BuyFightProtect(++netbase.UsedOrderId, (byte)fightProtectID);
		netbase.SendMsg( netbase.m_asSid, data );
	}
	#endregion
	
	#region		
	public void QueryVipRescAward()
	{
		byte[] data = protocol.MallProto.ClientCallback.SendCallback.C2LS_QueryVipRescAward();
		netbase.SendMsg( netbase.m_asSid, data );
	}
	#endregion
	
	#region		
	public void VipRescAward()
	{
		byte[] data = protocol.MallProto.ClientCallback.SendCallback.C2LS_VipRescAward();
		netbase.SendMsg( netbase.m_asSid, data );
	}
	#endregion
	
	#region		
	/// <summary>
	/// activityType is sent as given. Of the list replies, only EAT_DayPresent4Charge ones change
	/// DailyRewardManager state in the handlers above.
	/// </summary>
	public void GetActivityList(byte activityType)
	{
		byte[] data = protocol.MallProto.ClientCallback.SendCallback.C2LS_GetActivityList(activityType);
		netbase.SendMsg( netbase.m_asSid, data );
	}
	#endregion
	
	#region		
	public void TakeDayPresent4ChargeAward(int activityID)
	{
		byte[] data = protocol.MallProto.ClientCallback.SendCallback.C2LS_TakeDayPresent4ChargeAward(activityID);
		netbase.SendMsg( netbase.m_asSid, data );
	}
	#endregion
	
	#region		
	public void CntGiveCash(int cashnum, string givefor)
	{
		// Draws a fresh UsedOrderId ahead of cashnum and givefor, just as BuyBuildQueue does.
		byte[] data = protocol.MallProto.ClientCallback.SendCallback.C2LS_CntGiveCash(++netbase.UsedOrderId,cashnum, givefor);
		netbase.SendMsg( netbase.m_asSid, data );
	}
	#endregion

}
