/*
 * Drives the parts of the main UI that show the training and research queues, the resource and
 * player counters, the protection countdown, the action buttons around a selected building, and
 * the panel for placing a new building. In each queue, FinishOne* drops the head entry, rebinds
 * the remaining entries to the slot widgets and hides the leftover slots. It then makes the new
 * head the current item, which the per-tick *Reflash methods keep up to date. The resource setters
 * read the shared mGameData and copy the value into the consume panel only while mOpenConsumePlnel
 * is set. Action buttons go through a fixed cycle: PlayerActionInit builds the lookup once,
 * ShowPlayerActions lays the buttons out into PlayerActionUseList, and RecoverPlayerActions hides
 * them and empties that list.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using dataprotocol;

public partial class UIMain : MonoBehaviour 
{
	/// <summary>
	/// Only the first practice entry whose Magic_id matches causes a reduction, so duplicate
	/// entries still reduce one magic, and an id that is not queued does nothing.
	/// </summary>
	private void ReducePracticeMagicData(int id)
	{
		foreach(PracticeItem item in mPracticeItemList)
		{
			if (item.Magic_id == id)
			{
				BuildingManager.instance.ReduceOneMagic(item.Magic_id);
				break;
			}
		}		
	}	
	
	/// <summary>
	/// Ignored unless the training panel is open. The queue must hold at least one entry, because
	/// RemoveAt(0) on an empty list throws ArgumentOutOfRangeException.
	/// </summary>
	public void FinishOneCurraheeSoilder(int needtime)
	{
		if( mCurState != UI_State.Currahee_State )
			return;
		
		// Removing the head moves every later entry up one place, so each slot widget has to be
		// rebound to its new entry below.
		mCurraheeItemList.RemoveAt(0);		
		
		CurraheeItem curItem = null;
		for(int i = 0 ; i<mCurraheeItemList.Count ; i++)
		{
			curItem = mCurraheeItemList[i];
			// Entries past the number of slot widgets stay queued but have no slot to show them.
			if( i < mCurraheeItem.Length)
			{				
				ProcCurrheeItem(ref curItem, mCurraheeItem[i]);									
			}				
		}
		
		// Example: with 5 slots and 3 entries left, dif is 2 and the loop runs i = 3 and 4, hiding
		// the two slots that still show stale entries; the loop bound always equals
		// mCurraheeItem.Length.
		if( mCurraheeItemList.Count < mCurraheeItem.Length)
		{
			int dif = mCurraheeItem.Length-mCurraheeItemList.Count;
			for(int i=mCurraheeItemList.Count; i<mCurraheeItemList.Count+dif; i++)
			{
				foreach( Transform t in mCurraheeItem[i].item_element)
					t.gameObject.active = false;
			}
		}
		
		// The new head becomes the item that CreateSoilderReflash updates; when the queue is now
		// empty, curTrainCurrahee keeps its old reference.
		if(mCurraheeItemList.Count>0)
		{
			curTrainCurrahee = mCurraheeItemList[0];
		}
	}
	
	/// <summary>
	/// Same flow as FinishOneCurraheeSoilder, but for the research queue, its slot widgets and
	/// curPracticeMagic, and only while the advance-skill panel is open.
	/// </summary>
	public void FinishOneMagic(int needtime)
	{
		if( mCurState != UI_State.AdvanceSkill_State)
			return;		
		
		mPracticeItemList.RemoveAt(0);		
		
		PracticeItem curItem = null;
		for(int i = 0 ; i<mPracticeItemList.Count ; i++)
		{
			curItem = mPracticeItemList[i];
			if( i < mPracticeItem.Length)
			{				
				ProcPracticeItem(ref curItem, mPracticeItem[i]);		
			}				
		}
		
		if( mPracticeItemList.Count < mPracticeItem.Length)
		{
			int dif = mPracticeItem.Length-mPracticeItemList.Count;
			for(int i=mPracticeItemList.Count; i<mPracticeItemList.Count+dif; i++)
			{
				foreach( Transform t in mPracticeItem[i].item_element)
					t.gameObject.active = false;
			}
		}
				
		if(mPracticeItemList.Count>0)
		{
			curPracticeMagic = mPracticeItemList[0];
		}
	}
	
	/// <summary>
	/// Called with the current training progress. The queue total is totaltime plus the head's
	/// remaining seconds; for example, 120 plus 5.0 gives 125. The total-time and cash labels are
	/// rewritten only when the whole-second value from HelperTool.Ceil changes, and the cash cost
	/// uses the unrounded float.
	/// </summary>
	public void CreateSoilderReflash(int count, TimeSpan lefttime, int needtime, int totaltime)
	{
		if( mCurState != UI_State.Currahee_State )
			return;
		
		float ValueSec = (float)totaltime+ (float)lefttime.TotalSeconds;
		int CeilSec = HelperTool.Ceil(ValueSec);
		if(TrainCurraheeTotalTime != CeilSec)
		{
			TrainCurraheeTotalTime = CeilSec;
			SetCurraheeTotalTime(CeilSec);
			SetCurraheeNeedCash(ValueSec);
		}
			
		// Per-item updates are skipped when no head item has been set yet.
		if(curTrainCurrahee != null)
		{
			if( count != curTrainCurrahee.soilder_count)
			{
				curTrainCurrahee.soilder_count = count;
				curTrainCurrahee.count_label.text = count.ToString();
			}
			
			// flush records whether the displayed seconds or the item's needtime changed, so the
			// slider is recomputed only then.
			bool flush = false;
			int nLeftSec = HelperTool.Ceil(lefttime.TotalSeconds);
			if( curTrainCurrahee.lefttime != nLeftSec)
			{
				flush = true;
				curTrainCurrahee.lefttime = nLeftSec;
				curTrainCurrahee.time_label.text = HelperTool.IntSecondsToDHString(nLeftSec);
			}
			
			if( needtime != curTrainCurrahee.needtime)
			{
				flush = true;
				curTrainCurrahee.needtime = needtime;
			}
				
				
			if( flush)
			{
				// The slider shows the fraction already done; for example, needtime 60 with 15 s
				// left gives 1 - 15/60 = 0.75. It uses the unrounded remaining time.
				curTrainCurrahee.time_slider.sliderValue = 1.0f-(float)(lefttime.TotalSeconds/needtime);
			}
			
		}
		
	}
	
	/// <summary>
	/// Same per-tick logic as CreateSoilderReflash, applied to the research queue,
	/// PracticeMagicTotalTime and curPracticeMagic.
	/// </summary>
	public void CreateMagicReflash(int count, TimeSpan lefttime, int needtime, int totaltime)
	{
		if( mCurState != UI_State.AdvanceSkill_State)
			return;
		
		float ValueSec = (float)totaltime+ (float)lefttime.TotalSeconds;
		int CeilSec = HelperTool.Ceil(ValueSec);
		if(PracticeMagicTotalTime != CeilSec)
		{
			PracticeMagicTotalTime = CeilSec;
			SetPracticeTotalTime(CeilSec);
			SetPracticeNeedCash(ValueSec);
		}
				
		if(curPracticeMagic != null)
		{
			if( count != curPracticeMagic.Magic_count)
			{
				curPracticeMagic.Magic_count = count;
				curPracticeMagic.count_label.text = count.ToString();
			}
			
			bool flush = false;
			int nLeftSec = HelperTool.Ceil(lefttime.TotalSeconds);
			if( curPracticeMagic.lefttime != nLeftSec)
			{
				flush = true;
				curPracticeMagic.lefttime = nLeftSec;
				curPracticeMagic.time_label.text = HelperTool.IntSecondsToDHString(nLeftSec);
			}
			
			if( needtime != curPracticeMagic.needtime)
			{
				flush = true;
				curPracticeMagic.needtime = needtime;	
			}
							
			if( flush)
			{
				curPracticeMagic.time_slider.sliderValue = 1.0f-(float)(lefttime.TotalSeconds/needtime);
			}		
		}
	}
	
	/// <summary>
	/// Updates the training count label, then rereads the population from mGameData; the research
	/// variant below has no population step.
	/// </summary>
	public void CurraheeTrainNumReflash(int count, int total)
	{	  
	   SetCurraheeTrainMax(count,total);
	   SetCurraheePopulationMax();
	}
	
	public void PracticeNumReflash(int count, int total)
	{		
	   SetPracticeMagicMax(count,total);
	}
	
	private string GetSoilderIconName(int id)
	{
		return TroopDescribeConfig.GetInfo(id).Icon;
	}
	
	private string GetMagicIconName(int id)
	{
		return MagicInfoConfig.GetDesInfo(id).Icon;
	}	
	
	public void SetCurraheeTotalTime(int seconds)
    {
		mUIReference.CurraheeTotalTime.text = HelperTool.IntSecondsToDHString(seconds);
	}
	
	public void SetPracticeTotalTime(int seconds)
    {
		mUIReference.MagicTotalTime.text = HelperTool.IntSecondsToDHString(seconds);
	}
   
    public void SetCurraheeNeedCash(float seconds)
    {
	    mUIReference.CurraheeNeedCashLabel.text = SceneMain.EC_TIME_NEED_CASH(seconds).ToString();
	}
   
    public void SetPracticeNeedCash(float seconds)
    {
	    mUIReference.MagicNeedCashLabel.text = SceneMain.EC_TIME_NEED_CASH(seconds).ToString();
	}
    
    public void  SetCurraheePopulationMax()
    {		
		mUIReference.CurraheePopulationMaxLabel.text = mGameData.People +"/"+ mGameData.Max_People;		
	}
	
	/// <summary>
	/// Shows predicted magics minus current magics over the maximum on the same label that
	/// SetPracticeMagicMax writes; for example, predicted 8, current 5 and maximum 20 give "3/20".
	/// </summary>
	public void SetPracticePopulationMax()
	{
		int PredictMagics = GameData.instance.PredictMagics;
		int CurMagics = GameData.instance.Magics;
		int Max_Magics = GameData.instance.Max_Magics;
		
		int num = PredictMagics - CurMagics;
		
		SetPracticeMagicMax(num, Max_Magics);
	}
    
    public void SetCurraheeTrainMax(int num, int total)
    {
        mUIReference.CurraheeTrainMaxLabel.text = num+"/"+total;		
	}
		
	public void SetPracticeMagicMax(int num, int total)
	{
		mUIReference.MagicPopulationMaxLabel.text = num+"/"+total;		
	}
	
	public void SetCurraheeTargetPopulationLabel(int num, int total)
    {
        mUIReference.TargetPopulationLabel.text = num+"/"+total;      
    }
	
	public void SetPracticeTargetPopulationLabel(int num, int total)
    {
        mUIReference.TargetMagicLabel.text = num+"/"+total;      
    }
	
	/// <summary>
	/// After the cash speed-up, closes the training action and sets the total-time and cash labels
	/// to zero.
	/// </summary>
	public void FinishAllSoilderForUseCash()
	{
		CloseCurraheeAction();
		SetCurraheeTotalTime(0);
		SetCurraheeNeedCash(0.0f);
	}
	
	public void FinishAllMagicForUseCash()
	{
		ClosePracticeAction();
		SetPracticeTotalTime(0);
		SetPracticeNeedCash(0.0f);
	}
	
	/// <summary>
	/// Hands the cash speed-up of the training queue to BuildingManager; the magic version below
	/// does the same for research.
	/// </summary>
	private void CurraheeUseCashFunc()
	{
		BuildingManager.instance.CurraheeUseCashAcc();
	}
	
	private void PracticeUseCashFunc()
	{
		BuildingManager.instance.MagicUseCashAcc();
		
	}

	/// <summary>
	/// In the info sub-state the info panel is closed before the whole consume UI; any other
	/// currahee_state value does nothing.
	/// </summary>
	private void CloseCurraheeState()
	{
		switch(currahee_state)
		{
		 case CURRAHEE_STATE.Currahee_State:
			AllConsumeClose();
			break;
		 case CURRAHEE_STATE.Info_State:
			OnCloseInfoPanelBtnFunc();
			AllConsumeClose();
			break;
		}
	}
	
	private void ClosePracticeState()
	{
		switch(practice_state)
		{
		  case PRACTICE_STATE.Practice_State:
		  AllConsumeClose();
			break;
		 case PRACTICE_STATE.Info_State:
			OnCloseInfoPanelBtnFunc();
			AllConsumeClose();
			break;
		}
	}
	
	/// <summary>
	/// Hides every store slot, then fills the slots in dictionary enumeration order with only the
	/// entries whose Num is above zero, so empty entries leave no gaps. j indexes four parallel
	/// widget lists and must stay below their counts.
	/// </summary>
	public void ReflashMagicStore()
	{
		
		int i = mUIReference.StoreMagicList.Count;
		while(i-- >0)
		{
			mUIReference.StoreMagicList[i].gameObject.SetActiveRecursively(false);
		}
		
		Dictionary<int,CntUserMagicInfo>.Enumerator it = mGameData.BuildMagicInfoDict.GetEnumerator();
		int j =0;
		
		while(it.MoveNext())
		{
			int numMagic = it.Current.Value.Num;
			if(numMagic > 0)
			{
				mUIReference.StoreMagicList[j].gameObject.SetActiveRecursively(true);
				mUIReference.StoreMagicCountList[j].text = "x" + numMagic.ToString();
				mUIReference.StoreMagicLevelList[j].text = it.Current.Value.Level.ToString();
				mUIReference.StoreMagicIconList[j].spriteName = MagicInfoConfig.GetDesInfo(it.Current.Value.MagicItemID).Icon;
				
				j++;				
			}
		}
		
		SetPracticeTargetPopulationLabel(GameData.instance.Magics,GameData.instance.Max_Magics);
	}
	
	/// <summary>
	/// Closes the panel that belongs to the current UI state; ExitUIState runs afterwards in every
	/// case, including states with no case here.
	/// </summary>
	public void AllConsumeClose()
	{
		switch(mCurState)
		{
		  case UI_State.Shop_State:
			CloseShop();
			break;
		  case UI_State.InShop_State:
			CloseInShop();
			break;
		  case UI_State.Currahee_State:
			CloseCurrahee();
			break;
		  case UI_State.Research_State:
			CloseReserachShop();
			break;		
		  case UI_State.AdvanceSkill_State:
			ClosePractice();
			break;
		  case UI_State.GuildUpgrade_State:
			CloseGuildUpgradeUIPanel();
			break;
		  case UI_State.DailyReward_State:
			CloseDailyRewardPanel();
			break;
			
		}
		ExitUIState();
	}
	
	private void UpdateConsumePanel()
	{
		mUIReference.SetConsumeCashNum(mGameData.Cash);
		mUIReference.SetConsumeCrystalNum(mGameData.Crystal);
		mUIReference.SetConsumeGoldNum(mGameData.Gold);
		mUIReference.SetConsumeMarrowNum(mGameData.Marrow);
	}
	
	/// <summary>
	/// The panel is hidden by moving it 2500 units aside rather than deactivating it. Opening it
	/// refreshes all four counters, because the resource setters skip the consume panel while it is
	/// closed.
	/// </summary>
	private void OpenCloseConsumePanel(bool isOpen)
	{
		if(isOpen)
		{
			mOpenConsumePlnel = true;
			mUIReference.ConsumeUIPanel.transform.localPosition = new Vector3(0,0,0);
			UpdateConsumePanel();
		}
		else
		{
			mOpenConsumePlnel = false;
			mUIReference.ConsumeUIPanel.transform.localPosition = new Vector3(2500,0,0);
		}	
	}
	
	/// <summary>
	/// Fills the whole main HUD at once. Resources go through the roll setters, maxima and level
	/// through the FT variants, and the build-queue button is recomputed last from the queue total.
	/// </summary>
	public void PlayerGameInfoInit()
	{
		SetMainPlayerName();
		SetMainVipLevel();

		SetMainPlayerLevelFT();
		SetMainPlayerExp();
		
		SetMainCashNum();
		SetMainCrystalNum();
		SetMainGoldNum();
		SetMainMarrowNum();
	
		SetMainMaxGoldNumFT();
		SetMainMaxCrystalNumFT();
		SetMainMaxMarrowNumFT();

		SetMainUIHonour();
		SetProtectTimeFT();
		
		SetMainBuilderQueues();
		ChangeBuildQueueResult();
		
		SetMainTaskFinishNum();
	}
	
	//设置主界面钻石数量
	public void SetMainCashNum2()
	{
		// Differs from SetMainCashNum only in calling Set_MainCashNum instead of
		// Set_MainCashForRoll; the crystal, marrow and gold pairs below follow the same split.
		mUIReference.Set_MainCashNum(mGameData.Cash);
		//更新金钱消耗界面
		if(mOpenConsumePlnel)
			mUIReference.SetConsumeCashNum(mGameData.Cash);
	}
	
	public void SetMainCashNum()
	{
		mUIReference.Set_MainCashForRoll(mGameData.Cash);
		//更新金钱消耗界面
		if(mOpenConsumePlnel)
			mUIReference.SetConsumeCashNum(mGameData.Cash);
	}
	
	//设置主界面水晶数量
	public void SetMainCrystalNum2()
	{
		mUIReference.Set_MainCrystalNum(mGameData.Crystal);
		// The *2 variants also redraw the fill bar against the current maximum.
		mUIReference.Set_MainCrystalBar(mGameData.Crystal, mGameData.Max_Crystal);
		//更新金钱消耗界面
		if(mOpenConsumePlnel)
			mUIReference.SetConsumeCrystalNum(mGameData.Crystal);
	}
	
	public void SetMainCrystalNum()
	{
		mUIReference.Set_MainCrystalForRoll(mGameData.Crystal, mGameData.Max_Crystal);
		//更新金钱消耗界面
		if(mOpenConsumePlnel)
			mUIReference.SetConsumeCrystalNum(mGameData.Crystal);
	}
	
	//设置主界面骨头数量
	public void SetMainMarrowNum2()
	{
		mUIReference.Set_MainMarrowNum(mGameData.Marrow);
		mUIReference.Set_MainMarrowBar(mGameData.Marrow, mGameData.Max_Marrow);
		//更新金钱消耗界面
		if(mOpenConsumePlnel)
			mUIReference.SetConsumeMarrowNum(mGameData.Marrow);
	}
	
	public void SetMainMarrowNum()
	{
		mUIReference.Set_MainMarrowForRoll(mGameData.Marrow, mGameData.Max_Marrow);
		//更新金钱消耗界面
		if(mOpenConsumePlnel)
			mUIReference.SetConsumeMarrowNum(mGameData.Marrow);
	}
	
	//设置主界面金钱数量
	public void SetMainGoldNum2()
	{		
		mUIReference.Set_MainGoldNum(mGameData.Gold);
		mUIReference.Set_MainGoldBar(mGameData.Gold, mGameData.Max_Gold);
		
		//更新金钱消耗界面
		if(mOpenConsumePlnel)
			mUIReference.SetConsumeGoldNum(mGameData.Gold);
	}
	
	public void SetMainGoldNum()
	{		
		mUIReference.Set_MainGoldForRoll(mGameData.Gold, mGameData.Max_Gold);
		
		//更新金钱消耗界面
		if(mOpenConsumePlnel)
			mUIReference.SetConsumeGoldNum(mGameData.Gold);
	}
	
	/// <summary>
	/// Unlike SetMainMaxGoldNumFT, this also redraws the gold bar, because changing the maximum
	/// changes the bar's fill ratio.
	/// </summary>
	public void SetMainMaxGoldNum()
	{
		mUIReference.Set_MainMaxGoldNum(mGameData.Max_Gold);
		mUIReference.Set_MainGoldBar(mGameData.Gold, mGameData.Max_Gold);		
	}
		
	public void SetMainMaxCrystalNum()
	{
		mUIReference.Set_MainMaxCrystalNum(mGameData.Max_Crystal);
		mUIReference.Set_MainCrystalBar(mGameData.Crystal, mGameData.Max_Crystal);
	}		
	
	public void SetMainMaxMarrowNum()
	{
		mUIReference.Set_MainMaxMarrowNum(mGameData.Max_Marrow);
		mUIReference.Set_MainMarrowBar(mGameData.Marrow, mGameData.Max_Marrow);
	}		
	
	public void SetMainPlayerLevel()
	{
		mUIReference.Set_MainPlayerLevel(mGameData.PlayerLevel);
	}
	
	public void SetMainPlayerExp()
	{
		// The experience needed for the current level comes from RoleLevelConfig and serves as the
		// denominator for both the text and the bar.
		int maxleveexp = RoleLevelConfig.Get_RoleLevelExpInfoByLevel(mGameData.PlayerLevel);
		mUIReference.Set_MainPlayerExp(mGameData.PlayerExp, maxleveexp);
		mUIReference.Set_MainEXPBar(mGameData.PlayerExp, maxleveexp);
	}
	
	private void SetMainUIHonour()
	{
		mUIReference.SetMainUIHonour(mGameData.Honor);
	}
	
    public void SetMainBuilderQueues()
    {
		mUIReference.Set_MainBuilderQueues(mGameData.RemainQueues, mGameData.TotalQueues);
	}
	
	public void SetMainTaskFinishNum()
	{
		// With zero or fewer finished tasks, the badge label and sprite are hidden and the text is
		// cleared.
		if(TaskManager.instance.TaskFinishNum > 0)
		{
			mUIReference.TaskFinishLabel.gameObject.SetActiveRecursively(true);
			mUIReference.TaskFinishSprite.gameObject.SetActiveRecursively(true);
			mUIReference.TaskFinishLabel.text = TaskManager.instance.TaskFinishNum.ToString();
		}
		else
		{
			mUIReference.TaskFinishLabel.gameObject.SetActiveRecursively(false);
			mUIReference.TaskFinishSprite.gameObject.SetActiveRecursively(false);
			mUIReference.TaskFinishLabel.text = string.Empty;
		}
	}
	
	//设置主界面金钱上限
	/// <summary>
	/// The set main max gold number.
	/// </summary>
	public void SetMainMaxGoldNumFT()
	{
		mUIReference.Set_MainMaxGoldNum(mGameData.Max_Gold);
	}
	
	//设置主界面矿石上限
	/// <summary>
	/// The set main max crystal number.
	/// </summary>
	public void SetMainMaxCrystalNumFT()
	{
		mUIReference.Set_MainMaxCrystalNum(mGameData.Max_Crystal);
	}
	
	public void SetMainMaxMarrowNumFT()
	{
		mUIReference.Set_MainMaxMarrowNum(mGameData.Max_Marrow);
	}
	
	//设置主界面等级
	/// <summary>
	/// The set main player level.
	/// </summary>
	public void SetMainPlayerLevelFT()
	{
		mUIReference.Set_MainPlayerLevel(mGameData.PlayerLevel);
	}
	
	//设置玩家名字
	/// <summary>
	/// The set main name of the player.
	/// </summary>
	public void SetMainPlayerName()
	{
		mUIReference.Set_MainPlayerName(mGameData.PlayerName);
	}
	
	//设置VIP等级
	/// <summary>
	/// The set main vip level.
	/// </summary>
	public void SetMainVipLevel()
	{
		mUIReference.Set_MainVipLevel(mGameData.Vip);
	}

	//更新护盾倒计时
	/// <summary>
	/// The update protect time.
	/// </summary>
	private void UpdateProtectTime()
	{
		// Runs only after SetProtectTimeFT has armed it. timing is incremented on every call, and
		// the countdown is processed only once it exceeds 1, then reset to 0, so this works on
		// every second call.
		if (NeedReflashTime)
		{	
			timing++;
			
			if(timing>1)
			{				
				// Once the end time has passed, the label shows "none" and refreshing stops until
				// SetProtectTimeFT is called again.
				if( ProtectEndTime < GameTimeManager.instance.Local_Time)
				{
					mUIReference.Set_MianProtectTime("none");
					NeedReflashTime = false;
				}
				else
				{
					int nsec = HelperTool.Ceil( (ProtectEndTime - GameTimeManager.instance.Local_Time).TotalSeconds);
					// The label is rewritten only when the whole-second count changes.
					if( nsec != show_protecttime)
					{
						mUIReference.Set_MianProtectTime(HelperTool.IntSecondsToDHString(nsec));
						show_protecttime = nsec;
					}						
				}
				timing =0;
			}
		}
	}

	//设置护盾倒计时
	/// <summary>
	/// The set protect time.
	/// </summary>
	public void SetProtectTimeFT()
	{
		NeedReflashTime = true;
		// The end time is the start time plus the hold seconds; with ProtectHoldSeconds 3600, it
		// is one hour after ProtectStartTime.
		ProtectEndTime = mGameData.ProtectStartTime.AddSeconds(mGameData.ProtectHoldSeconds);
		// Setting timing to 5 makes the next UpdateProtectTime call pass the timing > 1 check at
		// once instead of waiting a cycle.
		timing = 5;
	}

	public void ChangeBuildQueueResult()
	{
		// The add-queue button stays visible while fewer than 5 queues are owned.
		ShowHideBuildQueueAddBtn(mGameData.TotalQueues < 5);
	}
	
	private void ShowHideBuildQueueAddBtn(bool isshow)
	{
		// isBuildQueueAddBtnShow caches the last applied state, so the child transforms are
		// toggled only on a real change.
		if(isBuildQueueAddBtnShow != isshow)
		{
			isBuildQueueAddBtnShow = isshow;
			List<Transform> tmpList = HelperTool.GetChildrenTransform(mUIReference.BuildQueueAddBtn, true);
			foreach(Transform tmp in tmpList)
			{
				tmp.active = isshow;
			}		
		}
	}
	
	/// <summary>
	/// Button i in PlayerActionList is mapped to PlayerAction value i, so the list order must match
	/// the enum order. This must run before ShowPlayerActions, which looks every action up in this
	/// dictionary.
	/// </summary>
	private void PlayerActionInit()
	{
		PlayerActionItemDict = new Dictionary<PlayerAction, PlayerActionItem>();
		
		for(int i=0; i<mUIReference.PlayerActionList.Count; i++)
		{
			PlayerActionItem item = new PlayerActionItem();
			item.item = mUIReference.PlayerActionList[i];
			item.Gray = item.item.GetComponent<UIDisable>();
			item.action = (PlayerAction)i;
			item.animation = mUIReference.PlayerActionList[i].GetComponent<Animation>();
			
			PlayerActionItemDict.Add(item.action, item);
		}
		
		// The cost widgets are wired per action: Upgrade and FinishNow from fields on the
		// reference, Remove by searching children by name, Sell and Resupply by fixed child paths;
		// ChangeType gets only a sprite.
		PlayerActionItemDict[PlayerAction.Upgrade].source_type = mUIReference.PA1_SourceType;
		PlayerActionItemDict[PlayerAction.Upgrade].source_num = mUIReference.PA1_SourceNum;
		
		PlayerActionItemDict[PlayerAction.FinishNow].source_num = mUIReference.PA3_SourceNum;
		
		Transform[] tlist = PlayerActionItemDict[PlayerAction.Remove].item.GetComponentsInChildren<Transform>(true);
		PlayerActionItemDict[PlayerAction.Remove].source_type = HelperTool.FindChildTransform(tlist, "SourceType").GetComponent<UISprite>();
		PlayerActionItemDict[PlayerAction.Remove].source_num = HelperTool.FindChildTransform(tlist, "SourceNum").GetComponent<UILabel>();
		PlayerActionItem sellItem = PlayerActionItemDict[PlayerAction.Sell];
		sellItem.source_type = (sellItem.item.FindChild("GameObject").FindChild("SourceType")).GetComponent<UISprite>();
		sellItem.source_num = sellItem.item.FindChild("SourceNum").GetComponent<UILabel>();
	
		PlayerActionItem changeItem = PlayerActionItemDict[PlayerAction.ChangeType];
		changeItem.source_type = (changeItem.item.FindChild("Sprite")).GetComponent<UISprite>();
	
		PlayerActionItem resupplyItem = PlayerActionItemDict[PlayerAction.Resupply];
		resupplyItem.source_type = (resupplyItem.item.FindChild("GameObject").FindChild("SourceType")).GetComponent<UISprite>();
		resupplyItem.source_num = resupplyItem.item.FindChild("SourceNum").GetComponent<UILabel>();
		
		PlayerActionUseList = new List<PlayerActionItem>();
	}
	
	public void ChangeShowPlayerActions(List<PlayerActionInfo> pa)
	{
		// An empty list leaves the UI state unchanged and shows nothing.
		if(pa.Count > 0)
		{
			ChangeUIState(UI_State.PlayerAction_State);
			ShowPlayerActions(pa);			
		}
	}
	
	/// <summary>
	/// Lays out the buttons centered on PlayerActionPosi, 124 units apart. With an even count the
	/// offset is (2i - len + 1) * 62, so 4 buttons sit at -186, -62, 62 and 186. With an odd count
	/// it is (i - len/2) * 124, so 3 buttons sit at -124, 0 and 124.
	/// </summary>
	public void ShowPlayerActions(List<PlayerActionInfo> pa)
	{
		int len = pa.Count;
		for(int i=0; i<len; i++)
		{
			PlayerActionItem item = PlayerActionItemDict[pa[i].action];
			item.action = pa[i].action;
			Vector3 pos = mUIReference.PlayerActionPosi.position;
			if((len & 1) == 0)
			{
				pos.x += (i*2 - len + 1) * 62;
			}
			else
			{
				pos.x += (i - len/2) * 2 * 62;
			}
			item.item.position = pos;
			item.item.gameObject.SetActiveRecursively(true);
			
			switch(item.action)
			{
				case PlayerAction.FinishNow:
					item.source_num.text = pa[i].source_num.ToString();
					break;
				case PlayerAction.Upgrade:
					int num = 0;
					// The cost text starts white and turns red when it exceeds the resource chosen
					// by source_type (1 gold, 2 crystal, 3 diamond); any other type leaves num at
					// 0, so any positive cost turns red.
					item.source_num.color = new Color(1, 1, 1, 1);
					switch(pa[i].source_type)
					{
						case 1:
							item.source_type.spriteName = "main_gold";
							item.source_type.MakePixelPerfect();
							num = GameData.instance.Gold;
							break;
						case 2:
							item.source_type.spriteName = "main_crystal";
							item.source_type.MakePixelPerfect();
							num = GameData.instance.Crystal;
							break;
						case 3:
							item.source_type.spriteName = "main_diamond";
							item.source_type.MakePixelPerfect();
							num = GameData.instance.Cash;
							break;							
					}
					if(pa[i].source_num > num)
					{
						item.source_num.color = new Color(1, 0, 0, 1);
					}
					item.source_num.text = pa[i].source_num.ToString();
					break;
				// Collect buttons are grayed out when there is nothing to collect.
				case PlayerAction.CollectGold:
				case PlayerAction.CollectCrystal:
					if(pa[i].source_num > 0)
					{
						item.Gray.ShowNormal();
					}
					else
					{
						item.Gray.ShowGrayScale();
					}
					break;
				case PlayerAction.Remove:
					item.source_num.color = new Color(1, 1, 1, 1);
					num = 0;
					switch(pa[i].source_type)
					{
						case 1:
						item.source_type.spriteName = "main_gold";
						item.source_type.MakePixelPerfect();
						num = GameData.instance.Gold;
						break;
					case 2:
						item.source_type.spriteName = "main_crystal";
						item.source_type.MakePixelPerfect();
						num = GameData.instance.Crystal;
						break;
					case 3:
						item.source_type.spriteName = "main_diamond";
						item.source_type.MakePixelPerfect();
						num = GameData.instance.Cash;
						break;							
					}
					if(pa[i].source_num > num)
					{
						item.source_num.color = new Color(1, 0, 0, 1);
					}
					item.source_num.text = pa[i].source_num.ToString();
					break;
				// Selling shows the amount and icon without any affordability check.
				case PlayerAction.Sell:
					item.source_num.color = new Color(1, 1, 1, 1);
					switch(pa[i].source_type)
					{
					case 1:
						item.source_type.spriteName = "main_gold";
						item.source_type.MakePixelPerfect();
						break;
					case 2:
						item.source_type.spriteName = "main_crystal";
						item.source_type.MakePixelPerfect();
						break;
					case 3:
						item.source_type.spriteName = "main_diamond";
						item.source_type.MakePixelPerfect();
						break;							
					}
					item.source_num.text = pa[i].source_num.ToString();
					break;
				case PlayerAction.ChangeType:
					// For ChangeType, source_num holds the direction as an
					// EPlayerActionChangeType, not an amount.
					switch((EPlayerActionChangeType)pa[i].source_num)
					{
						case EPlayerActionChangeType.Up:
							item.source_type.spriteName = "main_crystaltower_up";
							break;
						case EPlayerActionChangeType.Down:
							item.source_type.spriteName = "main_crystaltower_down";
							break;
					}
					break;
				case PlayerAction.Resupply:
					item.source_num.color = new Color(1, 1, 1, 1);
					// Resupply cost is always checked against crystal, and the button is grayed
					// when the cost is zero.
					if(pa[i].source_num > GameData.instance.Crystal)
					{
						item.source_num.color = new Color(1, 0, 0, 1);
					}
					if(pa[i].source_num > 0)
					{
						item.Gray.ShowNormal();
					}
					else
					{
						item.Gray.ShowGrayScale();
					}
					item.source_num.text = pa[i].source_num.ToString();
					break;
			}
			
			// Buttons are appended in input order, so index i here matches the coroutine's index
			// only when the list was empty beforehand; RecoverPlayerActions empties it.
			PlayerActionUseList.Add(item);
			
			Vector3 tempScale = item.item.localScale;
			// Y scale is set to 0 so the button starts collapsed until its staggered animation
			// plays.
			tempScale.y = 0;
			item.item.localScale = tempScale;
			// The start is staggered by 0.07 s per index; for example, the third button (i = 2)
			// waits 0.14 s.
			StartCoroutine(mPlayPlayerActionAnim(i));
		}
		
		ShowHideBuildingInfo(true);
	}
	
	IEnumerator mPlayPlayerActionAnim(int i)
	{
		yield return new WaitForSeconds(i * 0.07f);
		// The animation is skipped when the list was cleared or shortened during the delay.
		if(PlayerActionUseList.Count > i)
		{
			PlayerActionUseList[i].animation.Play();
		}
	}
	
	/// <summary>
	/// When shown, the info label sits 90 units above the action row, and its icon and level are
	/// visible only when the level text is non-empty. When hidden, the label goes back to its local
	/// origin and its animation is stopped.
	/// </summary>
	private void ShowHideBuildingInfo(bool isshow)
	{
		mUIReference.UIBuildingInfoLabel.gameObject.SetActiveRecursively(isshow);
		Vector3 tempVec = mUIReference.PlayerActionPosi.position;
		if(isshow)
		{
			bool hasLv = mUIReference.BuildingInfoLevel.text != string.Empty;
			mUIReference.BuildingInfoIcon.gameObject.active = hasLv;
			mUIReference.BuildingInfoLevel.gameObject.active = hasLv;
			mUIReference.UIBuildingInfoLabel.position = tempVec + new Vector3(0, 90, 0);
			mUIReference.UIBuildingInfoLabel.animation.Play();
		}
		else
		{
			mUIReference.UIBuildingInfoLabel.localPosition = Vector3.zero;
			if(mUIReference.UIBuildingInfoLabel.animation.isPlaying)
			{
				mUIReference.UIBuildingInfoLabel.animation.Stop();
			}
		}
	}
	
	/// <summary>
	/// Leaves the action state by switching back to the main UI state.
	/// </summary>
	public void ExitPlayerActions()
	{
		ChangeUIState(UI_State.Main_State);
	}
	
	/// <summary>
	/// Hides every shown button, moves it back to its local origin, stops its animation and empties
	/// the list, so the next ShowPlayerActions starts from index 0.
	/// </summary>
	public void RecoverPlayerActions()
	{
		ShowHideBuildingInfo(false);
		foreach(PlayerActionItem item in PlayerActionUseList)
		{
			item.item.gameObject.SetActiveRecursively(false);
			item.item.localPosition = new Vector3(0, 0, 0);
			if(item.animation.isPlaying)
			{
				item.animation.Stop();
			}
		}
		PlayerActionUseList.Clear();
	}
	
	/// <summary>
	/// Matches the clicked button by GameObject name, runs only the first match, then rebuilds the
	/// buttons.
	/// </summary>
	private void ExecutePlayerActions(string name)
	{
		foreach(PlayerActionItem item in PlayerActionUseList)
		{
			if(item.item.name == name)
			{
				BuildingManager.instance.ExecutePlayerActions(item.action);
				PlayerActionReflash();
				break;
			}
		}
	}
	
	/// <summary>
	/// Acts only in the action state: clears the current buttons, then asks BuildingManager to
	/// refresh its actions.
	/// </summary>
	public void PlayerActionReflash()
	{
		if(mCurState == UI_State.PlayerAction_State)
		{
			RecoverPlayerActions();
			BuildingManager.instance.PlayerActionReflash();
		}
	}
	
	/// <summary>
	/// Does nothing when the action has no visible button; only the two collect actions update
	/// their gray state here.
	/// </summary>
	public void ReflashPlayerAction(PlayerActionInfo pa)
	{
		int i = 0;
		PlayerActionItem item = null;
		for(; i<PlayerActionUseList.Count; i++)
		{
			if(PlayerActionUseList[i].action == pa.action)
			{
				item = PlayerActionUseList[i];
				break;
			}
		}
		if(i >= PlayerActionUseList.Count)
		{
			return;
		}
		switch(pa.action)
		{
			case PlayerAction.CollectGold:
			case PlayerAction.CollectCrystal:
				if(pa.source_num > 0)
				{
					item.Gray.ShowNormal();
				}
				else
				{
					item.Gray.ShowGrayScale();
				}
				break;
		}
	}
	
	/// <summary>
	/// Hides the buttons and moves them to local y -100 while keeping them in the list, so
	/// ResumePlayerActionForMoveOver can bring them back.
	/// </summary>
	public void HidePlayerActionForMoveStart()
	{
		if(mCurState == UI_State.PlayerAction_State)
		{
			if(PlayerActionUseList != null)
			{
				foreach(PlayerActionItem item in PlayerActionUseList)
				{
					item.item.gameObject.SetActiveRecursively(false);
					Vector3 ipos = item.item.localPosition;
					ipos.y = -100;
					item.item.localPosition = ipos;
				}
				ShowHideBuildingInfo(false);
			}
		}
	}
	
	/// <summary>
	/// Brings each button back to the anchor's world y and z, keeping its own x from the earlier
	/// layout.
	/// </summary>
	public void ResumePlayerActionForMoveOver()
	{
		if(mCurState == UI_State.PlayerAction_State)
		{
			if(PlayerActionUseList != null)
			{
				Vector3 temppos = mUIReference.PlayerActionPosi.position;
				foreach(PlayerActionItem item in PlayerActionUseList)
				{
					item.item.gameObject.SetActiveRecursively(true);
					temppos.x = item.item.position.x;
					item.item.position = temppos;
				}
				ShowHideBuildingInfo(true);
			}
		}
	}
	
	/// <summary>
	/// The start end show C boperate.
	/// </summary>
	public void StartEndShowCBOperate(bool isShow, Transform building)
	{
		mTargetBuilding = building;
		mCBOperateShow = isShow;
		if(isShow)
		{
			mCurCorrdRight = true;
			mShowCorrdRight = true;
			ShowCBOperateUpdate();
		}
		else
		{
			mUIReference.CreateBuildingUIPanel.localPosition = new Vector3(2500,0,0);
			if(!mShowCorrdRight)
				mUIReference.CBOKBtnSprite.spriteName = "building_ok";
		}
	}
	
	/// <summary>
	/// While shown, the building's world position is projected to the screen through the main
	/// camera and back into the GUI camera's world at depth 650, so the panel follows the building.
	/// The OK sprite changes only when the validity set through SetCBCurCorrdRight differs from
	/// what is shown.
	/// </summary>
	public void ShowCBOperateUpdate()
	{
		if(mCBOperateShow)
		{
			Vector3 sPos = Main_Camera.WorldToScreenPoint(mTargetBuilding.position);
			sPos.z = 650;
			sPos = GUI_Camera.ScreenToWorldPoint(sPos);
			mUIReference.CreateBuildingUIPanel.position = sPos;
			if(mShowCorrdRight != mCurCorrdRight)
			{
				mShowCorrdRight = mCurCorrdRight;
				if(mShowCorrdRight)
				{
					mUIReference.CBOKBtnSprite.spriteName = "building_ok";
				}
				else
				{
					mUIReference.CBOKBtnSprite.spriteName = "building_ok_2";
				}
			}
		}
	}
	
	public void SetCBCurCorrdRight(bool ccr)
	{
		mCurCorrdRight = ccr;
	}
	
	/// <summary>
	/// Confirming or cancelling placement is handed straight to BuildingManager; OKNewBuilding
	/// returns its result unchanged.
	/// </summary>
	public bool OKNewBuilding()
	{
		return BuildingManager.instance.OKNewBuilding();
	}
	
	public void CancelNewBuilding()
	{
		BuildingManager.instance.CancelNewBuilding();
	}
}
