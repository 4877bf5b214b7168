/*
 * Reads mail rows as children of ShopListPanel, which the mail tab fills, and compares them with
 * the server-side mails in game.World. Mail from the server reaches the client only after
 * Host.Settle, and reading, deleting or clearing must change both the world and GameData.MailList.
 * The battle report list is checked the same way through its pages and its language switch.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MailTests
{
	static GameObject Mail(int i)
	{
		// Row i is the i-th child in display order, so rows shift up after a delete.
		return Host.Find("ShopListPanel").transform.GetChild(i).gameObject;
	}

	static string MailText(int i, string child)
	{
		return Mail(i).transform.Find(child).GetComponent<UILabel>().text;
	}

	[Fact]
	public void TheUnreadBadgeCountsTheWorldsMailsAndANewMailRaisesIt()
	{
		using (TestGame game = new TestGame())
		{
			game.LoginHero();
			Assert.Equal("4", TestGame.Text("UnreadMailLabel"));

			game.Host.Server.SendNewMail(1, new dataprotocol.CntUserMailInfo { SendUserID = 3, Title = "Again", Context = "Still here", SendTime = "2026-12-05 10:00:00" });
			game.Host.Settle();
			Assert.Equal("5", TestGame.Text("UnreadMailLabel"));
			// One new mail raises the badge from 4 to 5 and the list to 6, so one of the first
			// five mails was already read.
			Assert.Equal(6, GameData.instance.MailList.Count);
		}
	}

	[Fact]
	public void TheMailTabShowsSystemAndPlayerMailsAndMarksThemRead()
	{
		using (TestGame game = new TestGame())
		{
			game.LoginHero();
			game.Host.Click("BFReportBtn");
			game.Host.Click("MailTab");

			Assert.Equal("系统", MailText(0, "MailType"));
			Assert.Equal("获得120经验", MailText(0, "Content"));
			Assert.Equal("战争开始，获得3经验", MailText(1, "Content"));
			Assert.Equal("复仇战中你失去了500金币，对手：Raider", MailText(2, "Content"));
			Assert.Equal("玩家", MailText(3, "MailType"));
			Assert.Equal("Hello", MailText(3, "Title"));
			Assert.Equal("Let us join forces", MailText(3, "Content"));
			// Opening the tab marks every mail read on the server and hides the unread badge.
			Assert.True(game.World.Player(1).Mails.All(m => m.IsReaded == 1));
			Assert.False(Host.Find("UnreadMailLabel").active);
		}
	}

	[Fact]
	public void DeletingAndClearingMailsReachTheServer()
	{
		using (TestGame game = new TestGame())
		{
			game.LoginHero();
			game.Host.Click("BFReportBtn");
			game.Host.Click("MailTab");
			GameObject first = Mail(0);
			// Sending OnClick selects the first row, and only the selected row shows its
			// DeleteBtn.
			first.SendMessage("OnClick");
			Assert.True(first.transform.Find("DeleteBtn").active);
			Assert.False(Mail(1).transform.Find("DeleteBtn").active);

			game.Host.Click("DeleteBtn");
			Assert.DoesNotContain(game.World.Player(1).Mails, m => m.MailID == 1);
			Assert.Equal(4, GameData.instance.MailList.Count);
			// Unity's == treats a destroyed object as null, so this proves the row was destroyed.
			Assert.True(first == null);

			game.Host.Click("ClearMailBtn");
			Assert.Empty(game.World.Player(1).Mails);
			Assert.Equal(0, Host.Find("ShopListPanel").transform.childCount);
		}
	}

	[Fact]
	public void TwentyOneReportsMakeThreePagesAndFollowTheLanguage()
	{
		using (TestGame game = new TestGame())
		{
			game.LoginHero();
			game.Host.Click("BFReportBtn");
			// 21 reports fill 3 pages. Previous is hidden on page 1 and Next is hidden on page 3.
			Assert.Equal("1 / 3", TestGame.Text("ReportView/Page"));
			Assert.False(Host.Find("ReportView/PreviousPageButton").active);
			Assert.True(Host.Find("ReportView/NextPageButton").active);
			Assert.True(Host.Find("Report1").active);
			Assert.Equal("胜利", TestGame.Text("Report1/FightResult"));
			// Strike back shows on Report1 but not Report2, and Report2 gets no playback button at
			// all rather than a hidden one.
			Assert.False(Host.Find("Report2/Btns/StrikeBackBtn").active);
			Assert.True(Host.Find("Report1/Btns/StrikeBackBtn").active);
			Assert.Null(Host.Find("Report2/Btns/PlayBackBtn"));
			Assert.NotNull(Host.Find("Report1/Btns/PlayBackBtn"));

			game.Host.Click("ReportView/NextPageButton");
			Assert.Equal("2 / 3", TestGame.Text("ReportView/Page"));
			Assert.True(Host.Find("ReportView/PreviousPageButton").active);
			game.Host.Click("ReportView/NextPageButton");
			Assert.Equal("3 / 3", TestGame.Text("ReportView/Page"));
			Assert.False(Host.Find("ReportView/NextPageButton").active);
			Assert.True(Host.Find("Report21").active);
			Assert.False(Host.Find("Report1").active);

			// Switching the language relabels the rows that are already built, without reopening
			// the panel.
			SceneMain.instance.SetLanguageType(LanguageConfig.ELanguage.English);
			Assert.Equal("Victory", TestGame.Text("Report1/FightResult"));
			Assert.Equal("Defeat", TestGame.Text("Report2/FightResult"));
			game.Host.Click("BattleReportCloseBtn");
			Assert.False(Host.Find("BattleReportPanel").active);
		}
	}
}
