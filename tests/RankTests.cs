/*
 * Tests drive the rank screen through a fresh TestGame and check the results. Each UI test logs in
 * the hero account and opens ranks, then clicks controls by scene path and reads labels, sprites
 * and active flags. One test skips the UI: it feeds a neighbours reply straight into NetRank and
 * reads back GameData's rank list. The helpers use the static Host.Find and TestGame.Text/Sprite,
 * so they only work while a TestGame is live.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;
using protocol;

public class RankTests
{
	/// <summary>
	/// Login comes first so the rank button is clicked by a signed-in player; every UI test except
	/// the neighbours one starts here.
	/// </summary>
	static void OpenRanks(TestGame game)
	{
		game.LoginHero();
		game.Host.Click("RankBtn");
	}

	[Fact]
	public void OpeningShowsTheTopTenWithMedalsAndArrows()
	{
		using (TestGame game = new TestGame())
		{
			OpenRanks(game);

			// Rows show ten per page, so 25 entries give three pages, shown as "1 / 3".
			Assert.Equal(25, GameData.instance.rankList.Count);
			Assert.Equal("1 / 3", TestGame.Text("RankListPanel/Page"));
			Assert.Equal("rank_level_1", TestGame.Sprite("Player1/NumBack"));
			Assert.Equal("rank_level_3", TestGame.Sprite("Player3/NumBack"));
			Assert.Equal("rank_level_normal", TestGame.Sprite("Player4/NumBack"));
			Assert.Equal("1.", TestGame.Text("Player1/Number"));
			Assert.Equal("Rank4", TestGame.Text("Player1/NameText"));
			Assert.Equal("3000", TestGame.Text("Player1/HonorNumber"));
			// At least one up arrow and one down arrow must appear among the ten visible rows.
			CntArrows(out int up, out int down);
			Assert.True(up > 0 && down > 0);
			Assert.False(Host.Find("RankListPanel/PreviousPageButton").active);
			// The close button sits at half of a 1280 width minus 45, which is 595.
			Assert.Equal(1280 / 2 - 45, Host.Find("RankCloseBtn").transform.localPosition.x);
		}
	}

	/// <summary>
	/// Only active CArrow objects on rows 1 to 10 are counted. Any active sprite other than
	/// "rank_up" counts as a down arrow.
	/// </summary>
	static void CntArrows(out int up, out int down)
	{
		up = 0;
		down = 0;
		for (int i = 1; i <= 10; i++)
		{
			GameObject arrow = Host.Find("Player" + i + "/CArrow");
			if (arrow.active)
			{
				if (arrow.GetComponent<UISprite>().spriteName == "rank_up")
					up++;
				else
					down++;
			}
		}
	}

	[Fact]
	public void TheNextPageShowsRanksElevenToTwentyWithThePlayersOwnRow()
	{
		using (TestGame game = new TestGame())
		{
			OpenRanks(game);
			game.Host.Click("RankListPanel/NextPageButton");

			Assert.Equal("2 / 3", TestGame.Text("RankListPanel/Page"));
			Assert.Equal("11.", TestGame.Text("Player1/Number"));
			Assert.Equal("20.", TestGame.Text("Player10/Number"));
			// Row 2 on page two is rank 12, which is the hero's own row, so it alone gets the
			// rank_bar_own background.
			Assert.Equal("Hero", TestGame.Text("Player2/NameText"));
			Assert.Equal("rank_bar_own", TestGame.Sprite("Player2/back"));
			Assert.Equal("rank_bar", TestGame.Sprite("Player1/back"));
			Assert.True(Host.Find("RankListPanel/PreviousPageButton").active);
		}
	}

	[Fact]
	public void TheGuildTabShowsGuildsWithTheirMembers()
	{
		using (TestGame game = new TestGame())
		{
			OpenRanks(game);
			game.Host.Click("GuildRankButton");

			Assert.Equal(RankListManager.RankUIState.GuildRank, RankListManager.instance.UIState);
			Assert.Equal("1 / 2", TestGame.Text("RankListPanel/Page"));
			Assert.Equal("Wolves", TestGame.Text("Guild1/NameText"));
			Assert.Equal("30/60", TestGame.Text("Guild1/MemberNumber"));
			Assert.Equal("rank_bar_own", TestGame.Sprite("Guild2/back"));
			Assert.Equal("flag_1", TestGame.Sprite("Guild2/FlagBack"));
			Assert.False(Host.Find("iPlayerRankListPanel").active);
		}
	}

	/// <summary>
	/// UserID is set equal to RankNo, and calling it with no arguments gives an empty list.
	/// </summary>
	static PtUserRankList Ranks(params int[] rankNos)
	{
		PtUserRankList list = new PtUserRankList();
		foreach (int no in rankNos)
			list.Items.Add(new PtUserRankInfo { UserID = no, RankNo = no });
		return list;
	}

	// The list after the neighbours' reply for a player ranked myRankNo (none behind 10000).
	static List<int> Neighbours(int myRankNo)
	{
		GameData.instance.rankList.Clear();
		// Rank 10000 has nobody behind it, 9999 has only 10000, and any other rank gets the next
		// two ranks.
		PtUserRankList behind = myRankNo == 10000 ? Ranks() : myRankNo == 9999 ? Ranks(10000) : Ranks(myRankNo + 1, myRankNo + 2);
		NetRank.instance.On_RS2C_GetMyPeripheryUserRankNoOK(EnumUserRankType.EURT_Honor, 2, myRankNo, new PtUserRankInfo { RankNo = myRankNo }, Ranks(myRankNo - 2, myRankNo - 1), behind, 0);
		return GameData.instance.rankList.Select(r => r.RankNo).ToList();
	}

	[Fact]
	public void ThePlayersNeighboursJoinTheListOnlyPastTheTopHundred()
	{
		using (TestGame game = new TestGame())
		{
			game.LoginHero();
			// Neighbours at 99 and 100 are dropped while those past 100 are kept. So 100 gives
			// nothing, 101 gives 101 to 103, and 102 gives 101 to 104.
			Assert.Empty(Neighbours(100));
			Assert.Equal(new List<int> { 101, 102, 103 }, Neighbours(101));
			Assert.Equal(new List<int> { 101, 102, 103, 104 }, Neighbours(102));
			Assert.Equal(new List<int> { 498, 499, 500, 501, 502 }, Neighbours(500));
			Assert.Equal(new List<int> { 9997, 9998, 9999, 10000 }, Neighbours(9999));
			Assert.Equal(new List<int> { 9998, 9999, 10000 }, Neighbours(10000));
		}
	}

	[Fact]
	public void ARowClickKeepsThatRowsUserAndShowsTheLookButton()
	{
		using (TestGame game = new TestGame())
		{
			OpenRanks(game);
			game.Host.Click("Player3");

			// The selection is a private field, so it is read through reflection. Clicking the
			// third row must store user 6.
			FieldInfo selected = typeof(UIMain).GetField("m_curSelectEnemyID", BindingFlags.NonPublic | BindingFlags.Instance);
			Assert.Equal(6, selected.GetValue(UIMain.instance));
			Assert.True(Host.Find("CheckLookBtn").active);
			game.Host.Click("RankCloseBtn");
			Assert.False(Host.Find("RankListPanel").active);
			// Closing the ranks slides the main panel back to x 0.
			Assert.Equal(0, Host.Find("MainUIPanel").transform.localPosition.x);
		}
	}
}
