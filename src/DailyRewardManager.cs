/*
 * Builds and runs a daily reward panel with up to three cards: a personal reward, a guild reward
 * and an activity reward. Other code sets the claim flags and calls SetGuildRaward or
 * SetActivityRaward before Open, and Open rebuilds the cards from that state. A card click arrives
 * through RewardButtonClick by card name and, after local checks, sends a network request. The
 * matching Get...RewardOK call then clears the flag and plays an animation.
 * CheckRewardAnimationOver grays the card and hides the main button once RewardCardCount reaches
 * zero.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using ProtoBuf;
using dataprotocol;



public class DailyRewardManager:MonoBehaviour {
	
	enum RewardType
	{
		Normal=1,
		Guild=2,
		Activity=3,
	}
	
	/// <summary>
	/// Per-card handles kept in RewardDict so later callbacks can relabel or gray a card;
	/// benefitinfodict is filled only for the activity card.
	/// </summary>
	class RewardItem
	{
		public RewardType Type;
		public GameObject item;
		public UILabel BtnLabel;
		public UILabel DesLabel;
		public UIGrayscale2 Gray;
		public Dictionary<string, string> benefitinfodict;
	}
	
	/// <summary>
	/// Set in Awake, so Instance returns null until this component has awoken.
	/// </summary>
	static DailyRewardManager sInstance;
	
	private bool mCanGetPersonReward=false;
	private bool mCanGetGuildReward=false;
	private bool mCanGetActivityReward=false;
	/// <summary>
	/// Decides whether the activity card is built, separately from CanGetActivityReward, so the
	/// card can be shown grayed when it cannot be claimed.
	/// </summary>
	private bool mShowActivityReward=false;
	/// <summary>
	/// Counts the cards built by the last SetInfo; each Get...RewardOK lowers it, and
	/// CheckRewardAnimationOver hides the main button at zero.
	/// </summary>
	int RewardCardCount;
	
	int mResGuildReward;
	int mCashGuildReward;
	int mSpointID;
	
	int mCashActivityReward;
	CntActivityInfo mCntActivityInfo;
	
	public GameObject	mPanel;
	public Transform		mView;
	public GameObject	mRewardItem;
	public GameObject	mTitle;
	
	GameObject mNormalRewardOnUI;
	GameObject mGuildRewardOnUI;
	GameObject mActivityRewardOnUI;
	Dictionary<RewardType,RewardItem> RewardDict;
	
	public static DailyRewardManager Instance{
		get{ return sInstance; }
	}
	
	#region Accesss
	public bool CanGetPersonReward
	{
		get{return mCanGetPersonReward;}
		set{mCanGetPersonReward = value;}
	}
	public bool CanGetGuildReward
	{
		get{return mCanGetGuildReward;}
		set{mCanGetGuildReward = value;}
	}
	public bool CanGetActivityReward
	{
		get{return mCanGetActivityReward;}
		set{mCanGetActivityReward = value;}
	}
	public bool ShowActivityReward
	{
		get{return mShowActivityReward;}
		set{mShowActivityReward = value;}
	}
	#endregion
	
	public void Awake(){	
		sInstance = this;
	}
	
	public void Open(){
		mPanel.SetActiveRecursively(true);
		SetInfo();
	}
	
	public void Close(){
		mPanel.SetActiveRecursively(false);
	}
	
	public void SelfAdapt(float xScale)
	{
		// Resolves the panel, view and card template by child name, then sizes the clip area to
		// the scaled width: xScale 1.25 gives 1280 by 630.
		mPanel = transform.FindChild("Panel").gameObject;
		mView = mPanel.transform.FindChild("View");
		mRewardItem = transform.FindChild("NormalReWard").gameObject;
		
		mView.GetComponent<UIPanel>().clipRange=new Vector4(0,0,1024*xScale,630);
	}
	
	
	void SetInfo()
	{
		RewardCardCount=0;
		Vector3 posinfo=new Vector3(0,0,0);
		// Each built card moves x on by 500, so with only the guild and activity cards shown they
		// sit at x=0 and x=500.
		float offsetDistance=500;		
		// A fresh dictionary on each Open lets NewReWardItem use Add without clashing with keys
		// from an earlier Open.
		RewardDict=new Dictionary<RewardType, RewardItem>();
		
		// Cards from the previous Open are destroyed before rebuilding, so none are duplicated.
		if(mNormalRewardOnUI!=null)
			Destroy(mNormalRewardOnUI);
		if(mGuildRewardOnUI!=null)
			Destroy(mGuildRewardOnUI);
		if(mActivityRewardOnUI!=null)
			Destroy(mActivityRewardOnUI);
		
		if(CanGetPersonReward)
		{
			RewardCardCount++;
			// The same amount is passed as both gold and crystal.
			int res=GetReward();
			mNormalRewardOnUI=NewReWardItem(posinfo,res,res,0,0,700602,RewardType.Normal);
			mNormalRewardOnUI.name="Normal";
			RewardDict[RewardType.Normal].DesLabel.text=LanguageConfig.GetText(700604);
			posinfo.x+=offsetDistance;
		}
		
		if(CanGetGuildReward)
		{
			RewardCardCount++;
			mGuildRewardOnUI=NewReWardItem(posinfo,mResGuildReward,mResGuildReward,mCashGuildReward,0,700605,RewardType.Guild);
			mGuildRewardOnUI.name="Guild";
			
			// The template's integer slots take the cash amount, then the resource amount twice;
			// its string slot takes a name looked up in the guild config by mSpointID, which must
			// be a key there.
			List<int> replaceintList=new List<int>();
			replaceintList.Add(mCashGuildReward);
			replaceintList.Add(mResGuildReward);
			replaceintList.Add(mResGuildReward);
			List<string> replacestringList=new List<string>();
			replacestringList.Add(LanguageConfig.GetText(GuildSpointInfoConfig.Dict[mSpointID].NameID));
			RewardDict[RewardType.Guild].DesLabel.text=UIMain.instance.ConvertReplaceString(LanguageConfig.GetText(700606),replaceintList,replacestringList);
			posinfo.x+=offsetDistance;
		}
		
		if(ShowActivityReward)
		{
			RewardCardCount++;
			mActivityRewardOnUI=NewReWardItem(posinfo,0,0,mCashActivityReward,0,910063,RewardType.Activity);
			mActivityRewardOnUI.name="Activity";
			
			List<string> replacestringList=new List<string>();
			replacestringList.Add(mCntActivityInfo.CondDescribe);
			
			// AwardDescribe is cut at its first '|': "A|B" gives "A" and "B" as the second and
			// third string slots, after the condition text.
			int inx=mCntActivityInfo.AwardDescribe.IndexOf("|");
			replacestringList.Add(mCntActivityInfo.AwardDescribe.Substring(0,inx));
			replacestringList.Add(mCntActivityInfo.AwardDescribe.Substring(inx+1));
			
			RewardDict[RewardType.Activity].DesLabel.text=UIMain.instance.ConvertReplaceString(LanguageConfig.GetText(910064),replacestringList);
			posinfo.x+=offsetDistance;
		}
	}
	
	/// <summary>
	/// Clones the card template under the view, fills or hides each currency, and adds the card's
	/// labels to RewardDict under rt, so each type can be built once per SetInfo.
	/// </summary>
	GameObject NewReWardItem(Vector3 pos,int Gold,int Cry,int Cash,int Marrow,int TitleID,RewardType rt)
	{
		GameObject item=HelperTool.InstanceObject(mRewardItem);
		List<Transform> list=item.transform.GetChildrenTransform(true);
		RewardItem info=new RewardItem();
		
		item.transform.parent=mView;
		item.transform.localPosition=pos;
			
		// A zero amount hides its icon by moving it to y=1000, outside the clipped view, instead
		// of deactivating it.
		if(Gold==0)
		{
			item.transform.FindChild("Gold").localPosition=new Vector3(0,1000,0);
		}
		else
		{
			list.FindChildTransform("GoldNum").GetComponent<UILabel>().text=Gold.ToString();
		}
		
		if(Cry==0)
		{
			item.transform.FindChild("Crystal").localPosition=new Vector3(0,1000,0);
		}
		else
		{
			list.FindChildTransform("CrystalNum").GetComponent<UILabel>().text=Cry.ToString();
		}
		
		if(Cash==0)
		{
			item.transform.FindChild("Cash").localPosition=new Vector3(0,1000,0);
		}
		else
		{
			// With cash but no marrow, the cash icon moves to (90,-20), the space the hidden
			// marrow icon leaves.
			if(Marrow==0)
			{
				list.FindChildTransform("Cash").localPosition=new Vector3(90,-20,0);
			}
			list.FindChildTransform("CashNum").GetComponent<UILabel>().text=Cash.ToString();
		}
		
		if(Marrow==0)
		{
			item.transform.FindChild("Marrow").localPosition=new Vector3(0,1000,0);
		}
		else
		{
			list.FindChildTransform("MarrowNum").GetComponent<UILabel>().text=Marrow.ToString();
		}
		
		if(rt==RewardType.Activity)
		{
			string RemaindDaysString="0";
			string TotalDaysString="0";
			
			Debug.Log (mCntActivityInfo.ActiveParam);
			// ActiveParam is a ';' list of key=value pairs: "TotalDays=30;PassDays=5" shows "5 /
			// 30", and a missing key shows 0.
			info.benefitinfodict=ParseInfo_Format2(mCntActivityInfo.ActiveParam.Split(new char[]{';'}), '=');
			if (info.benefitinfodict.ContainsKey("TotalDays"))
            {
                TotalDaysString = info.benefitinfodict["TotalDays"];
            }
			if (info.benefitinfodict.ContainsKey("PassDays"))
            {
                RemaindDaysString = info.benefitinfodict["PassDays"];
            }
			
			
			item.transform.FindChild("zRemaindDays").GetComponent<UILabel>().text=RemaindDaysString+" / "+TotalDaysString;
			
			// The activity card can be visible but not claimable, and then its button is grayed
			// when the card is built.
			if(CanGetActivityReward==false)
				item.transform.FindChild("ReWardBtn").GetComponent<UIGrayscale2>().ShowGrayScale();
		}
		else
		{
			item.transform.FindChild("zRemaindDays").gameObject.active=false;
		}
		
		list.FindChildTransform("zTitleLabel").GetComponent<UILabel>().text=LanguageConfig.GetText(TitleID);
				
		info.BtnLabel=list.FindChildTransform("BtnLabel").GetComponent<UILabel>();
		info.BtnLabel.text=LanguageConfig.GetText(130153);
		info.DesLabel=list.FindChildTransform("zDesLabel").GetComponent<UILabel>();
		info.Gray=item.GetComponent<UIGrayscale2>();
		info.item=item;
		info.Type=rt;
		
		RewardDict.Add(rt,info);
		return item;
	}
	
	public bool isCanGetRaward()
	{
		return false;
	}
	
	public void SetGuildRaward(int res,int cash,int id)
	{
		mResGuildReward=res;
		mCashGuildReward=cash;
		mSpointID=id;
	}
	
	/// <summary>
	/// Stores the activity info that SetInfo, NewReWardItem and the claim check read; the cash
	/// shown is set to 50 whatever the info holds.
	/// </summary>
	public void SetActivityRaward(CntActivityInfo Info)
	{
		mCashActivityReward=50;
		mCntActivityInfo=Info;
	}
	
	//通过VIP与基地等级得到奖励数量
	int GetReward()
	{
		// The amount is the castle level times 5000 for VIP players and times 500 otherwise, so
		// level 4 gives 20000 or 2000.
		int res=500;
		if(GameData.instance.Vip>0){
			res=(BuildingManager.instance.GetCastle().BuildingControl.BuildInfo.Level)*5000;
		} else {
			res=(BuildingManager.instance.GetCastle().BuildingControl.BuildInfo.Level)*500;
		}
		return res;
	}
	
	/// <summary>
	/// 将:格式字符串转换成key-value字典
	/// </summary>
	public static Dictionary<string, string> ParseInfo_Format2(string[] PraseStrings, char spliter)
    {
        // Each entry is split on spliter and only its first two parts are used: "a=b=c" yields
        // a→b, an entry without spliter is skipped, and a repeated key keeps its first value.
        Dictionary<string, string> InfoDict = new Dictionary<string, string>();
        for (int i = 0; i < PraseStrings.Length; i++)
        {
            string[] ss = PraseStrings[i].Split(new char[] { spliter });
            if (ss.Length >= 2 && !InfoDict.ContainsKey(ss[0]))
            {
                InfoDict.Add(ss[0], ss[1]);
            }
        }
        return InfoDict;
    }
	
	void GetRewardButton()
	{
		// The reward adds res to both gold and crystal, so the claim is refused with a prompt if
		// either total would pass its cap; otherwise the request is sent.
		int res=GetReward();
		//超出储量上限
		if (GameData.instance.Gold + res > GameData.instance.Max_Gold || GameData.instance.Crystal + res > GameData.instance.Max_Crystal)
        {
            UIMain.instance.PopPromptMessage(150037);
            return ;
        }
		NetMall.instance.VipRescAward();
	}
	
	void GetGuildRewardButton()
	{
		
		// The guild reward adds mResGuildReward to both gold and crystal, so the same cap check
		// runs before the request.
		int res=mResGuildReward;
		//超出储量上限
		if (GameData.instance.Gold + res > GameData.instance.Max_Gold || GameData.instance.Crystal + res > GameData.instance.Max_Crystal)
        {
            UIMain.instance.PopPromptMessage(150037);
            return ;
        }
		
		NetGuild.instance.TakeSpointAward(GameData.instance.GuildID);
	}
	
	void GetActivityRewardButton()
	{
		// Only State 0 allows claiming; any other state returns with no prompt.
		if(mCntActivityInfo.State!=0)//     资格不够
		{
			return;
		}
		
		// PassDays comes from the dictionary parsed when the card was built; a value of 0 or less
		// shows a prompt instead of sending the request.
		if (int.Parse(RewardDict[RewardType.Activity].benefitinfodict["PassDays"]) <= 0)
        {
            UIMain.instance.PopPromptMessage(910065);
            return; 
        }
		NetMall.instance.TakeDayPresent4ChargeAward(mCntActivityInfo.ActivityID);
	}
	

	/// <summary>
	/// Names match the GameObject names SetInfo gives the cards. Each claim runs only while its
	/// flag is set, so clicks after a success do nothing, and unknown names are ignored.
	/// </summary>
	public void RewardButtonClick(string name)
	{
		Debug.Log("RewardButtonClick name="+name);
		
		if(name=="Normal")
		{
			if(CanGetPersonReward)
				GetRewardButton();
			return ;
		}
		if(name=="Guild")
		{
			if(CanGetGuildReward)
				GetGuildRewardButton();
			return ;
		}
		if(name=="Activity")
		{
			if(CanGetActivityReward)
				GetActivityRewardButton();
			return ;
		}
	}
	
#region GetResult
	/// <summary>
	/// Called after a personal claim succeeds: plays the card animation, clears the flag so later
	/// clicks are ignored, and lowers the remaining count; the guild and activity versions below do
	/// the same.
	/// </summary>
	public void GetNormalRewardOK()
	{
		mNormalRewardOnUI.animation.Play("ShakeIcon",PlayMode.StopAll);
		CanGetPersonReward=false;
		RewardCardCount--;
	}
	
	public void GetGuildRewardOK()
	{
		mGuildRewardOnUI.animation.Play("ShakeIcon",PlayMode.StopAll);
		CanGetGuildReward=false;
		RewardCardCount--;
	}
	
	public void GetActivityRewardOK()
	{
		mActivityRewardOnUI.animation.Play("ShakeIcon",PlayMode.StopAll);
		CanGetActivityReward=false;
		RewardCardCount--;
	}
	
	
	/// <summary>
	/// Called with a card name when its animation ends. The prompt shows for every name, the
	/// matching card is grayed and relabelled, and the main daily reward button is hidden once
	/// RewardCardCount is zero.
	/// </summary>
	public void CheckRewardAnimationOver(string tname)
	{
		UIMain.instance.PopPromptMessage(150214);
		if(tname=="Normal")
		{
			RewardDict[RewardType.Normal].Gray.ShowGrayScale();
			RewardDict[RewardType.Normal].BtnLabel.text=LanguageConfig.GetText(130155);
		}
		else if(tname=="Guild")
		{
			RewardDict[RewardType.Guild].Gray.ShowGrayScale();
			RewardDict[RewardType.Guild].BtnLabel.text=LanguageConfig.GetText(130155);
		}
		else if(tname=="Activity")
		{
			RewardDict[RewardType.Activity].Gray.ShowGrayScale();
			RewardDict[RewardType.Activity].BtnLabel.text=LanguageConfig.GetText(130155);
		}
		
		if(RewardCardCount==0)
		{
			UIMain.instance.HideDailyRewardButton();
			return ;
		}
	}
#endregion
}
