/*
 * Drives the Tuitu battle result screen, the PassWar stage panel, entry into the map editor, and
 * the combined battle-report and mail panel. InitTuituWarOver and MailInit look up widgets once
 * and store them in fields. The SetTuituWar* setters and the mail and report methods use those
 * fields later, so both init methods must run first. Mails go from GameData.instance.MailList into
 * cloned MailItem objects held in mMailInfos, stacked downward from MAIL_INIT. AddReports rebuilds
 * m_ReportDict and mBattleReportInfos, which are shown a page at a time. The unread count
 * mUnreadMail is shared by GetMailsComplete, OnRecieveMail, ReadAllMails and ShowUnreadMail.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public partial class UIMain : MonoBehaviour
{
	// Tuitu war over.
	private void CloseTuituWarWaitState()
	{
		// Hides the stage info and restores the main UI, then switches to Main_State. All of this
		// happens before PassManager is told the battle is over.
		OpenCloseTuituStageInfo(false);
		SHMainUIForWar(true, 55);
		ChangeUIState(UI_State.Main_State);
		PassManager.instance.BtnOverTheWar();
	}

	// Main interface.
	private void ReturnHouse()
	{
		// During a fight, only PassManager is told to end the war. Otherwise the return runs
		// behind a loading shade, and WaiteReturnHouse is the callback that tears down the panels.
		if (PassManager.instance.PassState == PassManager.PASS_STATE.PS_Fight)
		{
			PassManager.instance.BtnOverTheWar();
		}
		else
		{
			LoadingShadeScript.instance.StartLoadingShade(WaiteReturnHouse);
		}
	}

	// Wait for the main interface.
	public void WaiteReturnHouse()
	{
		Debug.Log("HAHAHA~~~~~~~~~~~~");
		OpenCloseTuituStageInfo(false);
		OpenCloseWarUIPanel(false);
		OpenCloseTuituWarOver(false);
		PassManager.instance.BtnOverTheWar();
		// Leaves the current UI state only after the Tuitu panels are closed and the war is ended.
		ExitUIState();
		OpenCloseOpenAccountBindBtnProc();
		// The shade is ended last, so it covers every panel change that ReturnHouse set off.
		LoadingShadeScript.instance.EndLoadingShade();
	}

	//战役结束后，Win或者Lose的显示
	private void SetTuituWinOrLose(bool isWin)
	{
		// Only China uses the _CN sprites; every other language falls back to _EN. For example, a
		// loss in English gives "lose_EN".
		if (GameData.LanguageType == LanguageConfig.ELanguage.China)
		{
			m_TuituWarReportFight.spriteName = isWin ? "win_CN" : "lose_CN";
		}
		else
		{
			m_TuituWarReportFight.spriteName = isWin ? "win_EN" : "lose_EN";
		}
		if (isWin)
		{
			HelperTool.PlaySound(MusicManager.instance.m_winAudio);
		}
		else
		{
			HelperTool.PlaySound(MusicManager.instance.m_loseAudio);
		}
	}

	//战役结束界面
	private void InitTuituWarOver()
	{
		// Searches the WarOverPanel hierarchy, inactive children included, once. The SetTuituWar*
		// methods then write into the cached widgets.
		m_TuituWarBeastStar = new List<GameObject>();
		Transform[] tArray = mUIReference.WarOverPanel.GetComponentsInChildren<Transform>(true);
		m_TuituWarGoldNum = HelperTool.FindChildTransform(tArray, "WarGoldNum").GetComponent<UILabel>();
		m_TuituWarCrystalNum = HelperTool.FindChildTransform(tArray, "WarCrystalNum").GetComponent<UILabel>();
		m_TuituWarTotalDamage = HelperTool.FindChildTransform(tArray, "WarTotalDamage").GetComponent<UILabel>();
		m_TuituWarReportFight = HelperTool.FindChildTransform(tArray, "WarReportFight").GetComponent<UISprite>();
		m_TuituWarExpenseSoliderList = HelperTool.FindChildTransform(tArray, "WarExpenseSoliderList");
		m_TuituWarPerfect = HelperTool.FindChildTransform(tArray, "WarPerfect");
		m_TuituWarMarrowNum = HelperTool.FindChildTransform(tArray, "MarrowNum").GetComponent<UILabel>();



		// Stars are added from beastStar5 down to beastStar1, so index 0 is beastStar5.
		// SetTuituWarBeastInfo lights the first Ququality entries, so a quality of 2 turns on
		// beastStar5 and beastStar4.
		m_TuituWarBeastStar.Add(HelperTool.FindChildTransform(tArray, "beastStar5").gameObject);
		m_TuituWarBeastStar.Add(HelperTool.FindChildTransform(tArray, "beastStar4").gameObject);
		m_TuituWarBeastStar.Add(HelperTool.FindChildTransform(tArray, "beastStar3").gameObject);
		m_TuituWarBeastStar.Add(HelperTool.FindChildTransform(tArray, "beastStar2").gameObject);
		m_TuituWarBeastStar.Add(HelperTool.FindChildTransform(tArray, "beastStar1").gameObject);

        m_TuituWarBeastRarity = HelperTool.FindChildTransform(tArray, "beasRarity").GetComponent<UISlicedSprite>();
        m_TuituWarBeastIcon = HelperTool.FindChildTransform(tArray, "Spritebeast").GetComponent<UISlicedSprite>();
        m_TuituWarBeast = HelperTool.FindChildTransform(tArray, "beast");
	}

	private void SetTuituWarGoldNum(int num)
	{
		m_TuituWarGoldNum.text = num.ToString();
	}

	private void SetTuituWarCrystalNum(int num)
	{
		m_TuituWarCrystalNum.text = num.ToString();
	}

	private void SetTuituWarMarrowNum(int num)
	{
		m_TuituWarMarrowNum.text = num.ToString();
	}

	private void SetTuituWarBeastInfo(dataprotocol.CntUserBeastInfo cnt)
	{
		// A BeastID of 0 means no beast was won, and the whole beast block is hidden.
		if (cnt.BeastID != 0)
		{
			m_TuituWarBeast.gameObject.SetActiveRecursively(true);
			m_TuituWarBeastIcon.spriteName = cnt.Icon;
			// Rarity is treated as 1-based: rarity 1 uses BeastIconBac element 0 for the
			// background sprite.
			m_TuituWarBeastRarity.spriteName = SummonedBeastManager.instance.BeastIconBac[(cnt.Rarity - 1)].name;
			for (int i = 0; i < m_TuituWarBeastStar.Count; i++)
			{
				// Every star is set on or off explicitly, so a lower quality clears stars left
				// over from an earlier result.
				if (i < cnt.Ququality)
				{
					m_TuituWarBeastStar[i].SetActiveRecursively(true);
				}
				else
				{
					m_TuituWarBeastStar[i].SetActiveRecursively(false);
				}
			}
		}
		else
		{
			m_TuituWarBeast.gameObject.SetActiveRecursively(false);
		}
	}

	private void SetTuituWarPercentage(int num)
	{
		// The suffix is appended after the number, so 75 shows as "75%".
		m_TuituWarTotalDamage.text = num.ToString();
		m_TuituWarTotalDamage.text += "%";
	}

	//PassWar proportion.
	public void ReflashPassWarProportion(byte vaule)
	{
		// The byte is read as a percentage. For example, 45 gives a slider value of 0.45 and the
		// label "45%".
		UIReference.instance.PassProportionBar.sliderValue = vaule / 100.0f;
		string sTmp = vaule.ToString();
		sTmp += "%";
		UIReference.instance.PassProportionNum.text = sTmp;
	}

	//设置PassWar界面的金币数
	private void SetTuituStageGold(int num)
	{
		mUIReference.PassGoldNum.text = UIRollerNumber.NumBlank(num);
	}

	/// <summary>
	/// The overloads without arguments read the running totals from mGameData. The overloads that
	/// take an int show any value passed in.
	/// </summary>
	public void SetTuituStageGold()
	{
		SetTuituStageGold(mGameData.TotalTuituGold);
	}

	//设置PassWar界面的水晶数
	private void SetTuituStageCrystal(int num)
	{
		mUIReference.PassCrystalNum.text = UIRollerNumber.NumBlank(num);
	}

	public void SetTuituStageCrystal()
	{
		SetTuituStageCrystal(mGameData.TotalTuituCrystal);
	}

	//设置PassWar界面的骨头数
	private void SetTuituStageMarrow(int num)
	{
		mUIReference.PassMarrowNum.text = UIRollerNumber.NumBlank(num);
	}

	private void SetTuituStageBeastInfo(dataprotocol.CntUserBeastInfo cbi)
	{
		// Unlike SetTuituWarBeastInfo, this tests BeastItemID, the same key used for the
		// BeastConfig name lookup. A value of 0 hides the beast block.
		if (cbi.BeastItemID != 0)
		{
			mUIReference.PassBeast.SetActiveRecursively(true);
			mUIReference.PassBeastName.text = LanguageConfig.GetText(BeastConfig.BeastBattleInfoDict[cbi.BeastItemID].Name);
			mUIReference.PassBeastIcon.spriteName = cbi.Icon;
		}
		else
		{
			mUIReference.PassBeast.SetActiveRecursively(false);
		}
	}

	public void SetTuituStageMarrow()
	{
		SetTuituStageMarrow(mGameData.TotalTuituMarrow);
	}

	//设置PassWar界面的名字
	private void SetTuituStageName(string name)
	{
		// The StageInfoPanel hierarchy, inactive children included, is searched on every call
		// rather than cached.
		Transform[] tArray = mUIReference.StageInfoPanel.GetComponentsInChildren<Transform>(true);
		UILabel mName = HelperTool.FindChildTransform(tArray, "Name").GetComponent<UILabel>();
		mName.text = name;
	}

	//地图选择列表的事件响应
	public void OnSelectMapFunc(string name)
	{
		// The chosen map name is stored first, because LoadMapData is called with
		// CurrEditorMapName.
		BuildingManager.instance.CurrEditorMapName = name;
		Dictionary<int, dataprotocol.CntUserBuildInfo> newBuildInfos = null;
		Dictionary<int, dataprotocol.CntUserDebrisInfo> newRubbleInfos = null;
		// LoadMapData fills both dictionaries through ref. They must be filled before
		// Receive_TuituInfo hands them to GameData and the PassWar state starts.
		BuildingManager.instance.LoadMapData(BuildingManager.instance.CurrEditorMapName, ref newBuildInfos, ref newRubbleInfos);
		mGameData.Receive_TuituInfo(newBuildInfos, newRubbleInfos);
		// 进入Pass war界面
		BuildingManager.instance.GoToPassWarState();
	}


	// Editor初始化
	private void EditorInit()
	{
        // Shows the map file list in the scroll panel, then hides the main and login UI and shows
        // the editor objects.
        OpenCloseScrollPanel(true);
        ChangeScorllStage(ScorllState.eSS_MapFileSelect);
		OpenCloseMainUIPanel(false);
		mUIReference.EditorPanel.SetActiveRecursively(true);
		mUIReference.Cube.SetActiveRecursively(true);
		mUIReference.LoginPanel.gameObject.SetActiveRecursively(false);
	}

    private void RemovePanelWidget(UIPanel dest)
    {
        if (dest == null)
        {
            return;
        }
        // The widgets are copied into a list first, so that RemoveWidget does not change the
        // collection being enumerated.
        List<UIWidget> list = new List<UIWidget>();

        foreach (UIWidget w in dest.widgets)
        {
            list.Add(w);
        }

        foreach (UIWidget w in list)
        {
            dest.RemoveWidget(w);
        }
    }

    private void AppendPanelWidget(UIPanel dest)
    {
        // Registers every UIWidget under the panel with it, including those on inactive children.
        UIWidget[] widgets = dest.gameObject.GetComponentsInChildren<UIWidget>(true);
        foreach (UIWidget w in widgets)
        {
            dest.AddWidget(w);
        }
    }

    private void MailInit()
    {
		// 读写邮件面板初始化
        Transform tBFReportBtn = mUIReference.MainBottomLeft.transform.Find("BottomLeft Panel/BFReportBtn");
        mUnreadMailNumber = tBFReportBtn.Find("UnreadMailLabel").GetComponent<UILabel>();
		mUnreadMailBG = tBFReportBtn.Find("UnreadMailSprite").gameObject;

        //存储邮件和战报界面
        Transform tBattleReportPanel = mUIReference.BattleReportPanel.transform;

        mBattleReportPanel_ReportView = tBattleReportPanel.Find("ReportView").gameObject;
        mBattleReportPanel_MailView = tBattleReportPanel.Find("MailView").gameObject;
        mBattleReportPanel_ReportTab = tBattleReportPanel.Find("ReportTab/Background").GetComponent<UISprite>();
        mBattleReportPanel_MailTab = tBattleReportPanel.Find("MailTab/Background").GetComponent<UISprite>();
        mBattleReportPanel_ReportScroll = tBattleReportPanel.Find("ReportView/Scroll").gameObject;
        mBattleReportPanel_MailScroll = tBattleReportPanel.Find("MailView/Scroll").gameObject;
        //战报界面翻页功能
        mBattleReportPanel_ReportView_PreviousPageButton = tBattleReportPanel.Find("ReportView/PreviousPageButton").gameObject;
        mBattleReportPanel_ReportView_NextPageButton = tBattleReportPanel.Find("ReportView/NextPageButton").gameObject;
        mBattleReportPanel_ReportView_PageInfo = tBattleReportPanel.Find("ReportView/Page").GetComponent<UILabel>();
        // The page buttons step mBattleReportPage back or forward through
        // BattleReportPanel_ShowReportPage.
        UIEventListener.Get(mBattleReportPanel_ReportView_PreviousPageButton).onClick = BattleReportPanel_ShowReportPreviousPage;
        UIEventListener.Get(mBattleReportPanel_ReportView_NextPageButton).onClick = BattleReportPanel_ShowReportNextPage;

        // Draws the badge straight away from whatever mUnreadMail holds at init time.
        ShowUnreadMail();
    }

    private void GetMails() 
    {
        // Requests page 1 of the mail list.
        NetMail.instance.GetMyMailList(1);
    }

    public void GetMailsComplete()
    {
        // Recounts from scratch rather than adjusting the old value. For example, three mails with
        // IsReaded 0, 1, 0 give a count of 2.
        mUnreadMail = 0;

        foreach (dataprotocol.CntUserMailInfo info in GameData.instance.MailList)
        {
            if (info.IsReaded == 0)
            {
                ++mUnreadMail;
            }
        }

        ShowUnreadMail();
    }

    public void OnRecieveMail()
    {
        // The count rises without consulting MailList. The badge is only redrawn in Main_State; in
        // other states the new count appears at the next ShowUnreadMail.
        ++mUnreadMail;
        if (mCurState == UI_State.Main_State) 
        {
            ShowUnreadMail();
        }
    }

    private void ShowUnreadMail()
    {
		// The badge is hidden during the newbie guide or when nothing is unread. Its text is only
		// rewritten while it is visible.
		bool visible = !m_isNewbieGuide && mUnreadMail > 0;
        mUnreadMailNumber.gameObject.active = visible;
		mUnreadMailBG.active = visible;
        if (visible) 
        {
            mUnreadMailNumber.text = mUnreadMail.ToString();
        }
    }

    public void ReadAllMails() 
    {
        // Each unread mail is reported to the server and flagged locally, so a later
        // GetMailsComplete counts it as read.
        foreach (dataprotocol.CntUserMailInfo info in GameData.instance.MailList)
        {
            if (info.IsReaded == 0)
            {
                NetMail.instance.ReadMail(info.MailID);
                info.IsReaded = 1;
            }
        }
        mUnreadMail = 0;
        ShowUnreadMail();
    }


    //战报按钮，记录选择的id
    public void WarReportItemBtnFunc(Transform tf)
    {
        // Report items are keyed by their GameObject, so tf must be the root of a report clone, or
        // the lookup throws KeyNotFoundException.
        ReportInfo info = m_ReportDict[tf.gameObject];
        m_curSelectEnemyID = info.userFightReportInfo.RelatedUserID;
        OpenCheckLookBtn(tf);
    }

    private void OpenCloseBattleReportPanel(bool isOpen)
    {
        mUIReference.BattleReportPanel.SetActiveRecursively(isOpen);
        // When closed, the panel is deactivated and also moved 2500 units to the side.
        mUIReference.BattleReportPanel.transform.localPosition = new Vector3(isOpen ? 0 : 2500, 0, 0);
    }

    // 打开战报系统总面板.
    private void OpenBattleReportPanel()
    {
        // Every opening starts at page 1 and on the report tab. AddMails builds fresh mail clones,
        // which BattleReportPanel_ShowReport then hides.
        mBattleReportPage = 1;
        OpenCloseMainUIPanel(false);
        OpenCloseBattleReportPanel(true);
        OpenCloseScrollCamera(true);
        ChangeScorllStage(ScorllState.eSS_BattleReport);
        AddMails();
        BattleReportPanel_ShowReport();
    }


    public void BattleReportPanel_ShowReport()
    {
        mBattleReportPanel_ReportTab.spriteName = TAB_ACTIVE_SPRITE;
        mBattleReportPanel_MailTab.spriteName = TAB_INACTIVE_SPRITE;

        mBattleReportPanel_ReportView.SetActiveRecursively(true);
        mBattleReportPanel_MailView.SetActiveRecursively(false);

        // Binds the scroll camera's limits to the report scroll area, and puts the camera back at
        // the origin with its momentum cleared.
        SetLeftAndRigth(mUIReference.ScrollUICamera.gameObject, mBattleReportPanel_ReportScroll);
        mUIReference.ScrollUICamera.transform.localPosition = Vector3.zero;
        mUIReference.ScrollUICamera.GetComponent<UIDraggableCamera>().ResetForMomentumAndSpring();

        BattleReportPanel_ShowReportPage(mBattleReportPage);

        // Mail clones sit under ShopListPanel next to the reports, so they are hidden while the
        // report tab is active.
        foreach (MailInfo info in mMailInfos)
        {
            info.item.SetActiveRecursively(false);
        }
    }

    private void BattleReportPanel_ShowReportPage(int page)
    {
        mBattleReportPage = page;
        // Pages are 1-based. With 10 reports per page, page 2 shows indices 10 to 19.
        int begin = (page - 1) * GameDefine.BattleReportPerPageCount;
        int end = begin + GameDefine.BattleReportPerPageCount;
        for (int i = 0, k = mBattleReportInfos.Count; i < k; ++i)
        {
            ReportInfo info = mBattleReportInfos[i];
            bool show = i >= begin && i < end;
            mBattleReportInfos[i].item.SetActiveRecursively(show);
            // Reports with FightBackState 1 have their counterattack button hidden.
            if (show && info.userFightReportInfo.FightBackState == 1)
            {
                info.CounterattackBtn.gameObject.SetActiveRecursively(false);
            }
        }

        mUIReference.ScrollUICamera.transform.localPosition = Vector3.zero;
        mUIReference.ScrollUICamera.GetComponent<UIDraggableCamera>().ResetForMomentumAndSpring();
        mUIReference.ShopListPanel.GetComponent<UIPanel>().Refresh();
        // The page count uses ceiling division. For example, 23 reports at 10 per page gives (23 +
        // 9) / 10 = 3, and zero reports gives 0.
        BattleReportPanel_ShowReportPageInfo(page, (mBattleReportInfos.Count + GameDefine.BattleReportPerPageCount - 1) / GameDefine.BattleReportPerPageCount);
    }

    void BattleReportPanel_ShowReportPreviousPage(GameObject go)
    {
        // There is no range check here. The buttons are only reachable because ShowReportPageInfo
        // hides Previous on page 1 and Next on the last page.
        BattleReportPanel_ShowReportPage(mBattleReportPage - 1);
    }

    void BattleReportPanel_ShowReportNextPage(GameObject go)
    {
        BattleReportPanel_ShowReportPage(mBattleReportPage + 1);
    }

    void BattleReportPanel_ShowReportPageInfo(int page, int maxPage)
    {
        // With no reports, maxPage is 0, so the page label and both buttons are hidden.
        mBattleReportPanel_ReportView_PageInfo.gameObject.SetActiveRecursively(maxPage > 0);
        mBattleReportPanel_ReportView_PageInfo.text = string.Format("{0} / {1}", page, maxPage);
        mBattleReportPanel_ReportView_PreviousPageButton.SetActiveRecursively(page > 1);
        mBattleReportPanel_ReportView_NextPageButton.SetActiveRecursively(page < maxPage);
    }

    public void BattleReportPanel_ShowMail()
    {
        mBattleReportPanel_ReportTab.spriteName = TAB_INACTIVE_SPRITE;
        mBattleReportPanel_MailTab.spriteName = TAB_ACTIVE_SPRITE;

        mBattleReportPanel_ReportView.SetActiveRecursively(false);
        mBattleReportPanel_MailView.SetActiveRecursively(true);

        SetLeftAndRigth(mUIReference.ScrollUICamera.gameObject, mBattleReportPanel_MailScroll);
        mUIReference.ScrollUICamera.transform.localPosition = Vector3.zero;
        mUIReference.ScrollUICamera.GetComponent<UIDraggableCamera>().ResetForMomentumAndSpring();

        // Report items are hidden through m_ReportDict, while the report tab path uses
        // mBattleReportInfos.
        foreach (ReportInfo info in m_ReportDict.Values)
        {
            info.item.SetActiveRecursively(false);
        }

        foreach (MailInfo info in mMailInfos)
        {
            info.item.SetActiveRecursively(true);
        }

        // Opening the mail tab marks every mail as read and clears the badge.
        ReadAllMails();
    }

    public void CloseBattleReportPanel()
    {
        OpenCloseBattleReportPanel(false);
        OpenCloseScrollCamera(false);

        // Each report clone is moved back under ReportList. Its local position is saved first
        // because assigning transform.parent keeps the world position.
        Dictionary<GameObject, ReportInfo>.Enumerator it = m_ReportDict.GetEnumerator();
        //把clone出来的战报重新放到一起，
        while (it.MoveNext())
        {
            ReportInfo info = it.Current.Value;
            GameObject go = info.item;
            Vector3 pos = go.transform.localPosition;
            go.transform.parent = mUIReference.ReportList.transform;
            go.transform.localPosition = pos;
        }

        mUIReference.ReportList.gameObject.SetActiveRecursively(false);
        // Mail clones are destroyed on close, and AddMails rebuilds them the next time the panel
        // opens.
        ClearMails();
        OpenCloseScrollCamera(false);
        // btn
        CloseCheckLookBtn();
        OpenCloseMainUIPanel(true);
        ExitUIState();
    }

    private void ClearMails()
    {
        foreach (MailInfo info in mMailInfos)
        {
            UnityEngine.Object.Destroy(info.item);
        }
        mMailInfos.Clear();
    }

    private void ResetMailPos()
    {
        // Restacks the mails after one is removed. Each mail is placed at MAIL_INIT minus the
        // total Height of the mails above it.
        float h = 0;
        foreach (MailInfo info in mMailInfos)
        {
            info.item.transform.localPosition = new Vector3(0, MAIL_INIT - h, 0);
            h += info.Height;
        }
    }

    /// <summary>
    /// Clones one MailItem per entry in MailList. Each clone grows to fit its content and is
    /// stacked below the previous one, and its stacked height is stored in mMailInfos.
    /// </summary>
    public void AddMails()
    {
        float h = 0;
        int count = 0;
        float height = 0;
        foreach (dataprotocol.CntUserMailInfo cmi in GameData.instance.MailList)
        {
            MailInfo mi = new MailInfo();
            mi.ID = cmi.MailID;
            GameObject mail_clone = UnityEngine.Object.Instantiate(mUIReference.MailItem) as GameObject;
            mi.item = mail_clone;
            mail_clone.transform.parent = mUIReference.ShopListPanel.transform;
            mail_clone.transform.localPosition = new Vector3(0,0,0);
            UILabel tag = mail_clone.transform.Find("MailType").GetComponent<UILabel>();
            UILabel title = mail_clone.transform.Find("Title").GetComponent<UILabel>();
			UILabel content = mail_clone.transform.Find("Content").GetComponent<UILabel>();
            UILabel time = mail_clone.transform.Find("Time").GetComponent<UILabel>();
			Transform bg = mail_clone.transform.Find("background");
			Transform bg0 = mail_clone.transform.Find("bg");
			Transform deleteBtn = mail_clone.transform.Find("DeleteBtn");
			BoxCollider box = mail_clone.GetComponent<BoxCollider>();

            // A SendUserID of 0 marks a system mail. Its Title holds a numeric template id, and
            // its Context holds '|'-separated fields. A Title that is not numeric parses to 0 and
            // falls to the default branch.
            if (cmi.SendUserID == 0)
            {
                int id = 0;
                int.TryParse(cmi.Title, out id);
                tag.text = LanguageConfig.GetText(500508);
                title.text = string.Empty;
                string[] data = cmi.Context.Split('|');
                switch (id) 
                {
                    //exp
                    case 10447: 
						{ 
							string str = LanguageConfig.GetText(500511);
							// The number in field 1 of the context is substituted into the
							// localized template.
							int num = int.Parse(data[1]);
							str = ConvertReplaceString(str, new List<int>() { num });
							content.text = str;
						} 
					break;
                    //WarStart
                    case 10450:
						{
							string str = LanguageConfig.GetText(500510);
							int num = int.Parse(data[1]);
							str = ConvertReplaceString(str, new List<int>() { num });
							content.text = str;
						}
						break;
					//WarRevenge
                    case 10452: 
						{
							string str = LanguageConfig.GetText(700403);
							// Two string fields are substituted in the order data[2], then
							// data[1].
							str = ConvertReplaceString(str, new List<string>() { data[2], data[1] });
							content.text = str;
						}
						break;
                    default: 
                        title.text = cmi.Title;
                        content.text = cmi.Context;
                        break;
                };
            }
            else
            {
                tag.text = LanguageConfig.GetText(500509);
				// Player mails copy the title's colour onto the tag label.
				tag.color = title.color;
                title.text = cmi.Title;
                content.text = cmi.Context;
            }
            time.text = cmi.SendTime.ToString();
            mail_clone.transform.Find("DeleteBtn").gameObject.SetActiveRecursively(false);

            count = content.curLineCount;
            // Each content line beyond the first adds 28 units of height. For example, 3 lines
            // gives 56, and 1 line gives 0.
            height = (count - 1) * 28;

            box.size += new Vector3(0, height, 0);
            // The collider grows by the full height and its center moves down by half, so its top
            // edge stays where it was and it grows downward, matching the backgrounds.
            box.center -= new Vector3(0, height / 2, 0);
            bg.localScale += new Vector3(0, height, 0);
            bg0.localScale += new Vector3(0, height, 0);
            deleteBtn.localPosition -= new Vector3(0, height, 0);
            mail_clone.transform.localPosition = new Vector3(0, MAIL_INIT - h, 0);
            // The grown background's y scale becomes this mail's Height. It advances h for the
            // next clone and is used again by ResetMailPos.
            mi.Height = bg.localScale.y;
            h += mi.Height;
            mMailInfos.Add(mi);
        }
    }

    // called when Mail's background button is clicked
    public void BattleReportPanel_OnMailBGBtnClick(GameObject mail) 
    {
        // Shows the delete button only on the clicked mail and hides any button still shown on
        // another mail.
        foreach (MailInfo info in mMailInfos) 
        {
            GameObject go = info.item.transform.Find("DeleteBtn").gameObject;
            if (info.item == mail)
            {
                go.SetActiveRecursively(true);
            }
            else if (go.active) 
            {
                go.SetActiveRecursively(false);
            }
        }
    }

    // called when Mail's delete button
    public void BattleReportPanel_OnMailDeleteBtnClick(GameObject mail)
    {
        // The break right after Remove is needed, because continuing the foreach after changing
        // mMailInfos would throw.
        foreach (MailInfo info in mMailInfos)
        {
            if (info.item == mail)
            {
                NetMail.instance.DelMail(info.ID);
                mMailInfos.Remove(info);
                break;
            }
        }
        // The clicked object is destroyed even when no entry matched. The remaining mails are then
        // restacked to close the gap.
        UnityEngine.Object.Destroy(mail);
        ResetMailPos();
    }

    // called when Clear button is clicked.
    public void BattleReportPanel_OnClearMailBtnClick()
    {
        // Local clones are destroyed and the list is emptied, and the server is asked to clear the
        // mailbox.
        foreach (MailInfo info in mMailInfos) 
        {
            UnityEngine.Object.Destroy(info.item);
        }
        mMailInfos.Clear();
        NetMail.instance.CleanMail();
    }

    private void RefreshBattleReportText()
    {
        Dictionary<GameObject, ReportInfo>.Enumerator iter = m_ReportDict.GetEnumerator();

        // Rewrites each report's FightResult label from the localized win or lose text, so it
        // follows the current language.
        while (iter.MoveNext())
        {
            ReportInfo ri = iter.Current.Value;
            GameObject item = ri.item;
            Transform fightResult = item.transform.FindChild("FightResult");
            UILabel label = fightResult.GetComponent<UILabel>();
            label.text = ri.userFightReportInfo.FightResult == (int)dataprotocol.RESULT.WIN ? LanguageConfig.GetText(130165) : LanguageConfig.GetText(130166);
        }
    }

    public void AddReports(List<dataprotocol.CntUserFightReportInfo> list)
    {
        // The old clones are destroyed and both collections emptied before AddReport rebuilds them
        // from the new list.
        Dictionary<GameObject, ReportInfo>.Enumerator iter = m_ReportDict.GetEnumerator();

        while (iter.MoveNext())
        {
            ReportInfo ri = iter.Current.Value;
            UnityEngine.Object.Destroy(ri.item);
        }

        m_ReportDict.Clear();
        mBattleReportInfos.Clear();

        foreach (dataprotocol.CntUserFightReportInfo item in list)
        {
            AddReport(item);
        }

        // The dictionary values are copied into a plain list for ReplayManager.Check.
        List<ReportInfo> infoList = new List<ReportInfo>();
        foreach (ReportInfo ri in m_ReportDict.Values)
        {
            infoList.Add(ri);
        }
        ReplayManager.Instance.Check(infoList);

        // The report list stays inactive until the panel shows a page.
        mUIReference.ReportList.SetActiveRecursively(false);
    }
}
