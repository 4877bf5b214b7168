/*
 * Checks the main HUD: resource labels roll toward the new value over frames instead of jumping,
 * the shield countdown formats its time left, and the add-queue plus sign follows TotalQueues.
 */
using UnityEngine;
using Xunit;

public class HudTests
{
	[Fact]
	public void ResourceChangesRollTheHudToTheCappedAmount()
	{
		using (TestGame game = new TestGame())
		{
			game.LoginHero();
			SceneMain.instance.AddPlayerGold(9000);
			SceneMain.instance.AddPlayerCashWithReason(25, "test");

			// Gold is capped at once (3000 + 9000 gives 10 000), but the label only reaches it
			// after the frames run. Cash shows 500 + 25.
			Assert.Equal(10000, GameData.instance.Gold);
			Assert.NotEqual("10 000", TestGame.Text("MainGoldNum"));
			game.Host.Frames(16);
			Assert.Equal("10 000", TestGame.Text("MainGoldNum"));
			Assert.Equal("525", TestGame.Text("MainCashNum"));
			Assert.Equal(1f, Host.Find("MainGoldBar").GetComponent<UISlider>().sliderValue);
		}
	}

	[Fact]
	public void TheShieldCountsDownToNoneAndTheQueueButtonHidesAtFiveQueues()
	{
		using (TestGame game = new TestGame())
		{
			game.LoginHero();
			Assert.Equal("2h 0m", TestGame.Text("MainProtectTime"));
			Assert.True(Host.Find("BuildQueueAddBtn/Plus").active);

			// Started 7199 s ago, the 2 h (7200 s) shield has 1 s left. SetProtectTimeFT restarts
			// the countdown from the changed start, and at 7201 s it reads none.
			GameData.instance.ProtectStartTime = GameTimeManager.instance.Local_Time.AddSeconds(-7199);
			UIMain.instance.SetProtectTimeFT();
			game.Host.Frames(2);
			Assert.Equal("1s", TestGame.Text("MainProtectTime"));
			GameData.instance.ProtectStartTime = GameTimeManager.instance.Local_Time.AddSeconds(-7201);
			UIMain.instance.SetProtectTimeFT();
			game.Host.Frames(2);
			Assert.Equal("none", TestGame.Text("MainProtectTime"));

			GameData.instance.TotalQueues = 5;
			UIMain.instance.ChangeBuildQueueResult();
			Assert.False(Host.Find("BuildQueueAddBtn/Plus").active);
		}
	}
}
