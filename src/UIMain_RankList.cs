/*
 * Builds and drives a paged ranking screen with two tabs, one for players and one for guilds. Each
 * init method clones a fixed pool of GameDefine.RankPerPageCount rows, parks them out of view and
 * inactive, and records where each row belongs. A page fill maps pool slot i to entry (page - 1) *
 * RankPerPageCount + i of the matching list in mGameData. It hides slots past the end, then
 * updates the shared page label and the previous and next buttons. mPlayerRankPage and
 * mGuildRankPage are kept separately, and a row click reads back the entry that the last fill
 * stored on that slot.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using dataprotocol;

public partial class UIMain : MonoBehaviour
{
    private void RankItemInit()
    {
        // The back panel and both tabs are cached here because OpenCloseRankListPanel toggles them
        // on every open and close.
        mRankBackPanel = mUIReference.RankListPanel.FindChild("BackPanel").gameObject;
        mRankGuildTab = mUIReference.RankListPanel.FindChild("GuildRankButton").gameObject;
        mRankPlayerTab = mUIReference.RankListPanel.FindChild("PlayerRankButton").gameObject;

        Transform tempTransform = UIReference.instance.RankListPanel;

        mRankPanelPreviousPageButton = tempTransform.Find("PreviousPageButton").gameObject;
        // Both paging buttons start hidden, and ShowRankPageInfo turns each on only when another
        // page exists in that direction.
        mRankPanelPreviousPageButton.SetActiveRecursively(false);
        UIEventListener.Get(mRankPanelPreviousPageButton).onClick = ShowRankPreviousPage;
        mRankPanelNextPageButton = tempTransform.Find("NextPageButton").gameObject;
        mRankPanelNextPageButton.SetActiveRecursively(false);
        UIEventListener.Get(mRankPanelNextPageButton).onClick = ShowRankNextPage;
        mRankPanelPageInfoLabel = tempTransform.Find("Page").GetComponent<UILabel>();
        
        // 声望排行榜ITEM的复制
        mRankItemList = new List<RankItemInfo>(GameDefine.RankPerPageCount);
        // Makes exactly RankPerPageCount rows, and ShowPlayerRankPage indexes this list from 0 up
        // to that count, so the two must match.
        for (int i = 0; i != GameDefine.RankPerPageCount; i++)
        {
            GameObject itemClone = HelperTool.InstanceObject(mUIReference.RankListItem);
            itemClone.name = "Player" + (i + 1);

            RankItemInfo itemInfo = new RankItemInfo();
            itemInfo.item = itemClone.transform;
            // Vector3 is a struct, so pos keeps a copy of the current start position while
            // mRankStartPosi itself moves on for the next row.
            itemInfo.pos = mRankStartPosi;
            itemInfo.item.parent = mUIReference.iPlayerRankListPanel;
            // Rows sit at x = 10000, out of view, until a page fill moves them to pos.
            itemInfo.item.localPosition = new Vector3(10000, 0f, 0f);
            itemInfo.children = HelperTool.GetChildrenTransform(itemInfo.item, true);
            itemInfo.back = HelperTool.FindChildTransform(itemInfo.children, "back").GetComponent<UISprite>();
            itemInfo.NumBack = HelperTool.FindChildTransform(itemInfo.children, "NumBack").GetComponent<UISprite>();
            itemInfo.Number = HelperTool.FindChildTransform(itemInfo.children, "Number").GetComponent<UILabel>();
            itemInfo.Arrow = HelperTool.FindChildTransform(itemInfo.children, "CArrow").GetComponent<UISprite>();
            itemInfo.ArrowNumber = HelperTool.FindChildTransform(itemInfo.children, "CNumber").GetComponent<UILabel>();
            itemInfo.LevelNumber = HelperTool.FindChildTransform(itemInfo.children, "LevelNumber").GetComponent<UILabel>();
            itemInfo.Name = HelperTool.FindChildTransform(itemInfo.children, "NameText").GetComponent<UILabel>();
            itemInfo.HonorNumber = HelperTool.FindChildTransform(itemInfo.children, "HonorNumber").GetComponent<UILabel>();
            itemInfo.item.gameObject.SetActiveRecursively(false);

            // Each row lies RankOffsetY from the previous one; with a start y of 0 and an offset
            // of -60, rows land at 0, -60, -120 and so on.
            mRankStartPosi.y += RankOffsetY;

            mRankItemList.Add(itemInfo);
        }
    }

    private void RankGuildItemInit()
    {
        mRankGuildItemList = new List<RankGuildItemInfo>();
        // The guild pool mirrors the player pool but uses the guild start position and the guild
        // list panel as parent.
        for (int i = 0; i < GameDefine.RankPerPageCount; i++)
        {
            GameObject itemClone = HelperTool.InstanceObject(mUIReference.RankGuildListItem);

            RankGuildItemInfo itemInfo = new RankGuildItemInfo();
            itemClone.name = "Guild" + (i + 1);
            itemInfo.item = itemClone.transform;
            itemInfo.pos = mGuildRankStartPosi;
            itemInfo.item.parent = mUIReference.iGuildRankListPanel;
            itemInfo.item.localPosition = new Vector3(10000, 0f, 0f);
            itemInfo.children = HelperTool.GetChildrenTransform(itemInfo.item, true);
            itemInfo.back = HelperTool.FindChildTransform(itemInfo.children, "back").GetComponent<UISprite>();
            itemInfo.NumBack = HelperTool.FindChildTransform(itemInfo.children, "NumBack").GetComponent<UISprite>();
            itemInfo.Number = HelperTool.FindChildTransform(itemInfo.children, "Number").GetComponent<UILabel>();
            itemInfo.LevelNumber = HelperTool.FindChildTransform(itemInfo.children, "LevelNumber").GetComponent<UILabel>();
            itemInfo.Flag = HelperTool.FindChildTransform(itemInfo.children, "FlagBack").GetComponent<UISprite>();
            itemInfo.Name = HelperTool.FindChildTransform(itemInfo.children, "NameText").GetComponent<UILabel>();
            itemInfo.HonorNumber = HelperTool.FindChildTransform(itemInfo.children, "HonorNumber").GetComponent<UILabel>();
            itemInfo.Members = HelperTool.FindChildTransform(itemInfo.children, "MemberNumber").GetComponent<UILabel>();
            itemInfo.item.gameObject.SetActiveRecursively(false);

            mGuildRankStartPosi.y += RankOffsetY;

            mRankGuildItemList.Add(itemInfo);
        }
    }

    private void OpenRankList()
    {
        // Both tabs reopen on their first page each time the list is opened.
        mPlayerRankPage = 1;
        mGuildRankPage = 1;
        ChangeUIState(UI_State.RankList_State);
        OpenCloseRankListPanel(true);
        CloseCheckLookGuildBtn();
        // The coroutine waits one frame before filling, so the rows are filled after the panel has
        // been activated above.
        StartCoroutine(OpenRanklistForShow());
        OpenCloseMainUIPanel(false);
        if (m_isVisitUser)
        {
            CloseCheckLookPanel();
        }
    }

    private IEnumerator OpenRanklistForShow() 
    {
        yield return 0;
        ShowRankList();
    }

    private void CloseRankList()
    {
        RankListManager.instance.reset();
        CloseCheckLookGuildBtn();
        CloseCheckLookBtn();
        OpenCloseRankListPanel(false);
        // A visitor goes back to the visit panel unless the current state is the guild UI, and
        // every other case leaves through ExitUIState.
        if (m_isVisitUser && mCurState != UI_State.GuildUI_State)
        {
            OpenCheckLookPanel();
            ChangeUIState(UI_State.Visit_State);
        }
        else
            ExitUIState();
    }

    private void OpenCloseRankListPanel(bool isOpen)
    {
        mUIReference.RankListPanel.gameObject.active = isOpen;
        mRankBackPanel.SetActiveRecursively(isOpen);
        mRankGuildTab.SetActiveRecursively(isOpen);
        mRankPlayerTab.SetActiveRecursively(isOpen);

        // When closing, the panel is moved to x = 2500 and also deactivated, so it is both hidden
        // and out of view.
        mUIReference.RankListPanel.localPosition = new Vector3(isOpen ? 0 : 2500, 0, 0);
        if (!isOpen)
            mUIReference.RankListPanel.gameObject.SetActiveRecursively(false);
    }

    public void RankListPanelCloseBtnFnc()
    {
        CloseRankList();
        OpenCloseMainUIPanel(true);
    }

    public void ShowRankList()
    {
        // 切换到人物榜
        if (mUIReference.iGuildRankListPanel.gameObject.active)
        {
            mUIReference.iGuildRankListPanel.gameObject.SetActiveRecursively(false);
        }
 
        // Only the panel itself is activated, and each row keeps the active state that
        // ShowPlayerRankPage sets per slot.
        mUIReference.iPlayerRankListPanel.gameObject.active = true;
        // Reuses the stored page, so switching back from the guild tab shows the page last viewed
        // there.
        ShowPlayerRankPage(mPlayerRankPage);
	}

	private void ShowPlayerRankPage(int page)
	{
        mPlayerRankPage = page;
		CloseCheckLookBtn();
		// Pages start at 1; with 10 rows per page, page 3 starts at index 20 and covers indices 20
		// to 29.
		int startIndex = (page - 1) * GameDefine.RankPerPageCount;
		int total = mGameData.rankList.Count;

		for (int i = 0; i < GameDefine.RankPerPageCount; i++)
		{
			// 取得这一页的某条数据对应的ITEM以及对应的实际数据
			RankItemInfo itemInfo = mRankItemList[i];
			int userInfoIndex = startIndex + i;

			// Slots past the end of the list are hidden, so the last page may show fewer rows.
			if (userInfoIndex >= total)
			{
                itemInfo.item.gameObject.SetActiveRecursively(false);
			}
			else
			{
				// Recursive activation also turns back on the arrow and its number if an earlier
				// fill hid them on this slot.
				itemInfo.item.gameObject.SetActiveRecursively(true);
                CntUserRankInfo ur = mGameData.rankList[userInfoIndex];
                // The entry is stored on the slot so RankListItemBtnFunc can read the user id when
                // the row is clicked.
                itemInfo.uri = ur;
				// 根据实际数据刷新
                switch (ur.RankNo)
                {
                    case 1: itemInfo.NumBack.spriteName = "rank_level_1"; break;
                    case 2: itemInfo.NumBack.spriteName = "rank_level_2"; break;
                    case 3: itemInfo.NumBack.spriteName = "rank_level_3"; break;
                    default: itemInfo.NumBack.spriteName = "rank_level_normal"; break;
                }

                // The row of the signed-in user gets the highlighted bar.
                if (ur.UserID == GameData.instance.UserID)
                    itemInfo.back.spriteName = "rank_bar_own";
                else
                    itemInfo.back.spriteName = "rank_bar";

                itemInfo.Number.text = ur.RankNo.ToString() + ".";
                itemInfo.Name.text = ur.RoleName;
                itemInfo.LevelNumber.text = ur.Level.ToString();
                itemInfo.HonorNumber.text = ur.RankInt.ToString();
                // A smaller rank number is better, so a negative change means the player rose:
                // moving from rank 5 to rank 2 gives -3, shown as "rank_up" with "3".
                int rankChange = ur.RankNo - ur.LastRankNo;
                // A LastRankNo of 0 counts as no earlier rank, so no arrow is shown.
                if (rankChange == 0 || ur.LastRankNo == 0)
                {
                    itemInfo.Arrow.gameObject.SetActiveRecursively(false);
                    itemInfo.ArrowNumber.gameObject.SetActiveRecursively(false);
                }
                else 
                {
                    itemInfo.Arrow.spriteName = rankChange < 0 ? "rank_up" : "rank_down";
                    itemInfo.ArrowNumber.text = Math.Abs(rankChange).ToString();
                }

                // Moving the row from its parked x = 10000 to its stored position puts it in the
                // list.
                itemInfo.item.localPosition = itemInfo.pos;
          
			}
		}

        //重置滚动条位置
        mUIReference.iPlayerRankListPanel.GetComponent<UIDraggablePanel>().SetDragAmount(0f, 0f, false);
        // Ceiling division gives the page count: 23 entries at 10 per page make (23 + 9) / 10 = 3
        // pages. An empty list gives 0, so the label reads "1 / 0" and both paging buttons stay
        // hidden.
        ShowRankPageInfo(page, (mGameData.rankList.Count + GameDefine.RankPerPageCount - 1) / GameDefine.RankPerPageCount);
	}

	// 显示排行榜页码信息
	private void ShowRankPageInfo(int page, int maxPage)
	{
		// 刷新page显示
		mRankPanelPageInfoLabel.gameObject.active = true;
		// Both tabs share this label, and it shows the page passed in by whichever fill called it.
		mRankPanelPageInfoLabel.text = string.Format("{0} / {1}", page, maxPage);
        // 刷新PREVIOUS按钮显示
		mRankPanelPreviousPageButton.SetActiveRecursively(page > 1);
		// 刷新NEXT按钮显示
		mRankPanelNextPageButton.SetActiveRecursively(page < maxPage);
	}

	// 显示排行榜前一页
    private void ShowRankPreviousPage(GameObject go)
	{
		// The tab is chosen by RankListManager's UIState, not by which panel is active; this
		// button shows only when page > 1, which keeps the page at 1 or above.
		if (RankListManager.instance.UIState == RankListManager.RankUIState.PlayerRank)
		{
			ShowPlayerRankPage(mPlayerRankPage - 1);
		}
		else
		{
			ShowGuildRankPage(mGuildRankPage - 1);
		}
	}

	// 显示排行榜下一页
    private void ShowRankNextPage(GameObject go)
	{
		// This button shows only when page < maxPage, so the increased page stays within the list.
		if (RankListManager.instance.UIState == RankListManager.RankUIState.PlayerRank)
		{
			ShowPlayerRankPage(mPlayerRankPage + 1);
		}
		else
		{
			ShowGuildRankPage(mGuildRankPage + 1);
		}
	}

	// 显示军团排行榜
	public void ShowGuildRankList ()
	{
		// 切换到军团榜
		mUIReference.iPlayerRankListPanel.gameObject.SetActiveRecursively(false);
		mUIReference.iGuildRankListPanel.gameObject.active = true;

		// Reuses the stored guild page, just as the player tab keeps its own.
		ShowGuildRankPage(mGuildRankPage);
	}

	private void ShowGuildRankPage(int page)
	{
        mGuildRankPage = page;
        CloseCheckLookGuildBtn();
		int startIndex = (page - 1) * GameDefine.RankPerPageCount;
		int total = mGameData.GuildRankList.Count;

		for (int i = 0; i < GameDefine.RankPerPageCount; i++)
		{
			// 取得这一页的某条数据对应的ITEM以及对应的实际数据
			RankGuildItemInfo itemInfo = mRankGuildItemList[i];
			int userInfoIndex = startIndex + i;

			// As on the player tab, slots past the end of the guild list are hidden.
			if (userInfoIndex >= total)
			{
				itemInfo.item.gameObject.SetActiveRecursively(false);
			}
			else
			{
				itemInfo.item.gameObject.SetActiveRecursively(true);
                CntUserRankInfo ur = mGameData.GuildRankList[userInfoIndex];
				// Stored for RankGuildListItemBtnFunc, which reads the guild id from its UserID.
				itemInfo.gri = ur;
				// 根据实际数据刷新
				switch (userInfoIndex + 1)
				{
				    // The medal background follows the position in the list rather than RankNo, so
				    // the first three entries get the three medal sprites, while the number label
				    // below still shows RankNo.
				    case 1: itemInfo.NumBack.spriteName = "rank_level_1"; break;
				    case 2: itemInfo.NumBack.spriteName = "rank_level_2"; break;
				    case 3: itemInfo.NumBack.spriteName = "rank_level_3"; break;
				    default: itemInfo.NumBack.spriteName = "rank_level_normal"; break;
				}

				// The guild's own row is found by comparing the entry's UserID with the signed-in
				// player's GuildID.
				if (ur.UserID == GameData.instance.GuildID)
				    itemInfo.back.spriteName = "rank_bar_own";
				else
				    itemInfo.back.spriteName = "rank_bar";

                itemInfo.Number.text = ur.RankNo.ToString() + ".";
				itemInfo.Name.text = ur.RoleName;
                itemInfo.LevelNumber.text = "Lv" + ur.Level.ToString();
                itemInfo.HonorNumber.text = ur.RankInt.ToString();
                // The Icon field is shown as the member count, and the cap is 40 + Level * 10, so
                // a level 3 guild shows "x/70".
                itemInfo.Members.text = ur.Icon.ToString() + "/" + (40 + ur.Level * 10);
                // The Gender field indexes GuildManager's flag list to pick the flag sprite.
                itemInfo.Flag.spriteName = GuildManager.instance.GuildFlag[ur.Gender].name;

				itemInfo.item.localPosition = itemInfo.pos;
			}
		}

        //重置滚动条位置
        mUIReference.iGuildRankListPanel.GetComponent<UIDraggablePanel>().SetDragAmount(0f, 0f, false);
        ShowRankPageInfo(page, (mGameData.GuildRankList.Count + GameDefine.RankPerPageCount - 1) / GameDefine.RankPerPageCount);
	}

    /// <summary>
    /// 声望排行榜的
    /// 查找按钮
    /// </summary>
    public void RankListItemBtnFunc(Transform tf)
    {
        // Matches the clicked transform against the pool; uri holds whatever entry the last page
        // fill put on that slot.
        foreach (var item in mRankItemList)
        {
            // 找到被点击的哪一个排行榜ITEM
            if (item.item == tf)
            {
                OpenCheckLookBtn(item.item);

                // The selected user id is kept for the look button opened above.
                m_curSelectEnemyID = item.uri.UserID;
                break;
            }
        }
    }

    /// <summary>
    ///  军团排行榜的
    ///  查找按钮
    /// </summary>
    public void RankGuildListItemBtnFunc(Transform tf)
    {
        foreach (var item in mRankGuildItemList)
        {
            // 找到被点击的哪一个军团排行榜ITEM
            if (item.item == tf)
            {
                OpenCheckLookGuildBtn(item.item);

                // The guild id is kept for the guild look button opened above, read from the
                // entry's UserID field.
                m_curSelectGuildID = item.gri.UserID;
                break;
            }
        }
    }
}
