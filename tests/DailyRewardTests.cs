/*
 * Opens the daily reward window and claims its Normal, Guild and Activity cards through each
 * card's ReWardBtn under View. The asserts compare the player's resources against the starting
 * 3000 gold, 2500 crystal and 500 cash, and they also check the server-side player in game.World.
 * A claimed card turns grey, and a refused claim shows its reason in PromptLabel.
 */
using UnityEngine;
using Xunit;

public class DailyRewardTests
{
	static void Claim(TestGame game, string card)
	{
		game.Host.Click("View/" + card + "/ReWardBtn");
	}

	static string CardText(string path)
	{
		return TestGame.Text("View/" + path);
	}

	[Fact]
	public void TheVipCardPaysByCastleLevelAndGreysOnceClaimed()
	{
		using (TestGame game = new TestGame())
		{
			game.LoginHero();
			game.Host.Click("DailyRewardBtn");
			Assert.Equal("1000", CardText("Normal/Gold/GoldNum"));
			Assert.Equal("1000", CardText("Normal/Crystal/CrystalNum"));

			Claim(game, "Normal");
			// The Normal card adds 1000 of each: 3000 + 1000 gold and 2500 + 1000 crystal.
			Assert.Equal(4000, GameData.instance.Gold);
			Assert.Equal(3500, GameData.instance.Crystal);
			Assert.True(Host.Find("View/Normal").GetComponent<UIGrayscale2>().isGray);
			Assert.Equal("已领取", CardText("Normal/ReWardBtn/BtnLabel"));
			Assert.True(game.World.Player(1).VipAwardTaken);

			// With Vip 1 the reopened window offers 10 000 gold on the same card.
			GameData.instance.Vip = 1;
			DailyRewardManager.Instance.CanGetPersonReward = true;
			DailyRewardManager.Instance.Open();
			Assert.Equal("10000", CardText("Normal/Gold/GoldNum"));
		}
	}

	[Fact]
	public void ClaimsPastTheStorageCapOrBeforeTheirDayAreRefused()
	{
		using (TestGame game = new TestGame())
		{
			foreach (protocol.PtCntActivityInfo activity in game.World.Activities)
				activity.ActiveParam = "TotalDays=7;PassDays=0";
			game.LoginHero();
			GameData.instance.Gold = 9500;
			game.Host.Click("DailyRewardBtn");

			Claim(game, "Normal");
			// Gold of 9500 + 1000 would pass the 10 000 cap, so the claim is refused and the
			// server flag stays false.
			Assert.Equal("超出储量上限", TestGame.Text("PromptLabel"));
			Claim(game, "Activity");
			Assert.Equal("还未到领取时间", TestGame.Text("PromptLabel"));
			Assert.Equal("0 / 7", CardText("Activity/zRemaindDays"));
			Assert.False(game.World.Player(1).VipAwardTaken);
		}
	}

	[Fact]
	public void TheGuildCardShowsItsSpointAndPaysItsAward()
	{
		using (TestGame game = new TestGame())
		{
			game.LoginHero();
			game.Host.Click("DailyRewardBtn");
			Assert.Equal("军团占领北方据点，奖励20钻石、2000金币和2000水晶", CardText("Guild/zDesLabel"));

			Claim(game, "Guild");
			Assert.Equal(5000, GameData.instance.Gold);
			Assert.Equal(4500, GameData.instance.Crystal);
			// The Guild award adds 2000 gold, 2000 crystal and 20 cash to 3000, 2500 and 500.
			Assert.Equal(520, GameData.instance.Cash);
			Assert.True(Host.Find("View/Guild").GetComponent<UIGrayscale2>().isGray);
		}
	}

	[Fact]
	public void WithEveryCardClaimedTheDailyRewardButtonHides()
	{
		using (TestGame game = new TestGame())
		{
			game.LoginHero();
			game.Host.Click("DailyRewardBtn");
			Assert.Equal("充值100钻石，每天领取50钻石和10000金币", CardText("Activity/zDesLabel"));
			Claim(game, "Normal");
			Claim(game, "Guild");
			// The button stays while any card is unclaimed and hides only after the last one. Cash
			// ends at 500 + 20 + 50 = 570.
			Assert.True(Host.Find("DailyRewardBtn").active);
			Claim(game, "Activity");

			Assert.False(Host.Find("DailyRewardBtn").active);
			Assert.Equal(570, GameData.instance.Cash);
			game.Host.Click("DailyRewardCloseBtn");
			Assert.False(Host.Find("DailyRewardManager/Panel").active);
		}
	}
}
