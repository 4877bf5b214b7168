using System.Collections.Generic;
using UnityEngine;
using dataprotocol;
using protocol;

/// <summary>
/// The buttons and panels around the rank list, the battle reports, the map editor and the pass
/// war.
/// </summary>
public partial class UIMain : MonoBehaviour
{
	const float ReportOffsetY = -60;

	ScorllState mScorllState;

	#region Rank list
	// The rank button: both rankings are asked again from their first page.
	public void RankListBtnFunc()
	{
		mGameData.rankList.Clear();
		mGameData.GuildRankList.Clear();
		NetRank.instance.GetUserRank(EnumUserRankType.EURT_Honor, 1);
		NetRank.instance.GetUserRank(EnumUserRankType.EURT_GuildHonor, 1);
		OpenRankList();
	}

	public void PlayerRankTabBtnFunc()
	{
		RankListManager.instance.SwitchUI(RankListManager.RankUIState.PlayerRank);
		ShowRankList();
	}

	public void GuildRankTabBtnFunc()
	{
		RankListManager.instance.SwitchUI(RankListManager.RankUIState.GuildRank);
		ShowGuildRankList();
	}

	// New rows redraw the page shown.
	public void ReceiveRankInfo()
	{
		if (mCurState == UI_State.RankList_State && RankListManager.instance.UIState == RankListManager.RankUIState.PlayerRank)
			ShowPlayerRankPage(mPlayerRankPage);
	}

	public void ReceiveGuildRankInfo(int page, int total)
	{
		if (mCurState == UI_State.RankList_State && RankListManager.instance.UIState == RankListManager.RankUIState.GuildRank)
			ShowGuildRankPage(mGuildRankPage);
	}

	// The look button stands beside the row picked.
	private void OpenCheckLookBtn(Transform row)
	{
		ShowBeside(mUIReference.CheckLookBtn, row);
	}

	private void CloseCheckLookBtn()
	{
		mUIReference.CheckLookBtn.gameObject.SetActiveRecursively(false);
	}

	private void OpenCheckLookGuildBtn(Transform row)
	{
		ShowBeside(mUIReference.CheckLookGuildBtn, row);
	}

	private void CloseCheckLookGuildBtn()
	{
		mUIReference.CheckLookGuildBtn.gameObject.SetActiveRecursively(false);
	}

	static void ShowBeside(Transform btn, Transform row)
	{
		btn.gameObject.SetActiveRecursively(true);
		btn.position = row.position + new Vector3(400, 0, 0);
	}

	private void OpenCheckLookPanel()
	{
		mUIReference.CheckLookPanel.gameObject.SetActiveRecursively(true);
	}

	private void CloseCheckLookPanel()
	{
		mUIReference.CheckLookPanel.gameObject.SetActiveRecursively(false);
	}
	#endregion

	#region Daily reward
	public void DailyRewardBtnFunc()
	{
		ChangeUIState(UI_State.DailyReward_State);
		DailyRewardManager.Instance.Open();
	}

	private void CloseDailyRewardPanel()
	{
		DailyRewardManager.Instance.Close();
	}
	#endregion

	#region Battle reports
	public void BattleReportBtnFunc()
	{
		OpenBattleReportPanel();
	}

	// A row per report, stacked by its place in its page.
	private void AddReport(CntUserFightReportInfo report)
	{
		GameObject item = HelperTool.InstanceObject(mUIReference.ReportItem);
		item.name = "Report" + (mBattleReportInfos.Count + 1);
		item.transform.parent = mUIReference.ReportList.transform;
		item.transform.localPosition = new Vector3(0, mBattleReportInfos.Count % GameDefine.BattleReportPerPageCount * ReportOffsetY, 0);
		item.transform.Find("FightResult").GetComponent<UILabel>().text = LanguageConfig.GetText(report.FightResult == (int)RESULT.WIN ? 130165 : 130166);
		item.transform.Find("Name").GetComponent<UILabel>().text = report.RelatedUserName;
		item.transform.Find("Time").GetComponent<UILabel>().text = report.FightTime;
		item.transform.Find("Gold").GetComponent<UILabel>().text = report.Gold.ToString();
		item.transform.Find("Crystal").GetComponent<UILabel>().text = report.Crystal.ToString();
		item.transform.Find("Marrow").GetComponent<UILabel>().text = report.Marrow.ToString();
		ReportInfo info = new ReportInfo();
		info.item = item;
		info.userFightReportInfo = report;
		info.CounterattackBtn = item.transform.Find("Btns/StrikeBackBtn");
		m_ReportDict[item] = info;
		mBattleReportInfos.Add(info);
	}

	private void OpenCloseScrollCamera(bool isOpen)
	{
		ScrollCameraOpenFlag = isOpen;
		mUIReference.ScrollUICamera.gameObject.active = isOpen;
		LoadingShadeScript.instance.ScrollCameraChange(isOpen);
	}

	// The scroll camera drags over the given view.
	private void SetLeftAndRigth(GameObject scrollCamera, GameObject scroll)
	{
		scrollCamera.GetComponent<UIDraggableCamera>().rootForBounds = scroll.transform;
	}

	// A report's playback shows that fight's result.
	public void PlayBackBtnFunc(GameObject item)
	{
		ReportInfo info = m_ReportDict[item];
		CloseBattleReportPanel();
		ReplayManager.Instance.Play(info.userFightReportInfo);
	}

	// A strike back asks the server for the reported player's base.
	public void StrikeBackBtn(GameObject item)
	{
		ReportInfo info = m_ReportDict[item];
		CloseBattleReportPanel();
		NetFight.instance.FightRequest(info.userFightReportInfo.RelatedUserID);
	}
	#endregion

	#region Map editor
	public void NetLoginEditorBtn()
	{
		EditorInit();
	}

	private void OpenCloseScrollPanel(bool isOpen)
	{
		mUIReference.ScrollPanel.gameObject.SetActiveRecursively(isOpen);
	}

	// The map editor lists the maps of Resources/Map, one button each.
	private void ChangeScorllStage(ScorllState state)
	{
		mScorllState = state;
		if (state != ScorllState.eSS_MapFileSelect)
			return;
		foreach (Transform old in mUIReference.MapList)
			Object.Destroy(old.gameObject);
		int i = 0;
		foreach (Object map in Resources.LoadAll("Map"))
		{
			GameObject item = HelperTool.InstanceObject(mUIReference.MapItem);
			item.name = map.name;
			item.transform.parent = mUIReference.MapList;
			item.transform.localPosition = new Vector3(0, i++ * ReportOffsetY, 0);
			item.SetActiveRecursively(true);
			item.GetComponent<UILabel>().text = map.name;
			UIEventListener.Get(item).onClick = go => OnSelectMapFunc(go.name);
		}
	}
	#endregion

	#region Pass war
	private void OpenCloseTuituStageInfo(bool isOpen)
	{
		mUIReference.StageInfoPanel.gameObject.SetActiveRecursively(isOpen);
	}

	private void OpenCloseWarUIPanel(bool isOpen)
	{
		mUIReference.WarUIPanel.gameObject.SetActiveRecursively(isOpen);
	}

	private void OpenCloseTuituWarOver(bool isOpen)
	{
		mUIReference.WarOverPanel.gameObject.SetActiveRecursively(isOpen);
	}

	// The main HUD gives way to the war's panels; depth is the war panels' distance in front.
	private void SHMainUIForWar(bool isShow, int depth)
	{
		OpenCloseMainUIPanel(isShow);
		mUIReference.WarUIPanel.localPosition = new Vector3(0, 0, -depth);
	}

	// The base of a pass war is shown: its name, loot and beast.
	public void ShowTuituStageInfo()
	{
		mUIReference.EditorPanel.SetActiveRecursively(false);
		SHMainUIForWar(false, 55);
		OpenCloseTuituStageInfo(true);
		SetTuituStageName(mGameData.TuituStageName);
		SetTuituStageGold();
		SetTuituStageCrystal();
		SetTuituStageMarrow();
		SetTuituStageBeastInfo(mGameData.TuituBeastInfo);
	}

	public void StartTuituFight()
	{
		OpenCloseTuituStageInfo(false);
		OpenCloseWarUIPanel(true);
		ReflashPassWarProportion(0);
	}

	public void ShowTuituWarOver(bool isWin, int gold, int crystal, int marrow, int percentage, CntUserBeastInfo beast)
	{
		OpenCloseWarUIPanel(false);
		OpenCloseTuituWarOver(true);
		SetTuituWinOrLose(isWin);
		SetTuituWarGoldNum(gold);
		SetTuituWarCrystalNum(crystal);
		SetTuituWarMarrowNum(marrow);
		SetTuituWarPercentage(percentage);
		SetTuituWarBeastInfo(beast);
	}

	// Back from a pass war: the player's HUD, or the map list for the editor, which has no player.
	public void LeaveTuituWar()
	{
		if (mGameData.UserID != 0)
			SHMainUIForWar(true, 55);
		else
			EditorInit();
	}

	// The home button of the war's panels.
	public void ReturnHouseBtnFunc()
	{
		ReturnHouse();
	}

	// Leaves the base shown without fighting.
	public void TuituWarWaitCloseBtnFunc()
	{
		CloseTuituWarWaitState();
	}
	#endregion
}
