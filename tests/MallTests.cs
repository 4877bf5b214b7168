/*
 * Calls the NetTask and NetMall requests directly, then uses Host.Settle to let the server's
 * answer arrive. The asserts check the resulting cash, gold and prompts. A refused task award, or
 * a purchase the player cannot pay for, ends in a reset back to the login panel.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

public class MallTests
{
	static void AssertBackOnLogin()
	{
		Assert.True(Host.Find("LoginPanel").active);
		// Reads Netbase's private mClient by reflection, and null there means the connection was
		// dropped. UserID 0 means the session was cleared.
		Assert.Null(typeof(Netbase).GetField("mClient", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(NetControl.netbase));
		Assert.Equal(0, GameData.instance.UserID);
	}

	[Fact]
	public void TheTaskListAtLoginSetsTheBadge()
	{
		using (TestGame game = new TestGame())
		{
			game.LoginHero();
			Assert.Equal(4, GameData.instance.TaskList.Count);
			Assert.Equal("2", TestGame.Text("TaskFinishLabel"));
			Assert.True(Host.Find("TaskFinishSprite").active);
		}
	}

	[Fact]
	public void ARefusedTaskAwardSendsThePlayerBackToLogin()
	{
		using (TestGame game = new TestGame())
		{
			game.LoginHero();
			NetTask.instance.TakeTaskAward(1);
			game.Host.Settle();
			// The first award is marked taken on the server and pays 100 gold (3000 to 3100).
			// Asking for task 3 forces the restart.
			Assert.Equal(1, game.World.Player(1).Tasks[0].IsTaked);
			Assert.Equal(3100, game.World.Player(1).Gold);

			NetTask.instance.TakeTaskAward(3);
			game.Host.Settle();
			AssertBackOnLogin();
		}
	}

	[Fact]
	public void BuyingGoldWithEnoughCashIsAnsweredAndTooLittleRestarts()
	{
		using (TestGame game = new TestGame())
		{
			game.LoginHero();
			NetMall.instance.CashBuyGold(1000, "shop");
			game.Host.Settle();
			// 1000 gold costs 10 cash (500 to 490), while 100 000 gold is more than the player can
			// pay.
			Assert.Equal(490, game.World.Player(1).Cash);
			Assert.True(Host.Find("MainUIPanel").active);
			Assert.False(Host.Find("LoginPanel").active);

			NetMall.instance.CashBuyGold(100000, "shop");
			game.Host.Settle();
			AssertBackOnLogin();
		}
	}

	[Fact]
	public void AppleReceiptsAreRefusedUnlessPaidAndTheOtherCashWaysAddCash()
	{
		using (TestGame game = new TestGame())
		{
			game.LoginHero();
			PlayerPrefs.SetString("IOSBill_gems1", "receipt-1");
			NetMall.instance.BuyCashOnApple("gems1", "receipt-1");
			game.Host.Settle();
			// The unpaid receipt is refused and still drops its saved IOSBill_ key, with cash
			// unchanged.
			Assert.False(PlayerPrefs.HasKey("IOSBill_gems1"));
			Assert.Equal(500, GameData.instance.Cash);

			game.Host.Server.MarkReceiptPaid("receipt-2", 60);
			PlayerPrefs.SetString("IOSBill_gems2", "receipt-2");
			NetMall.instance.BuyCashOnApple("gems2", "receipt-2");
			game.Host.Settle();
			Assert.False(PlayerPrefs.HasKey("IOSBill_gems2"));
			Assert.Equal(560, GameData.instance.Cash);

			game.Host.Server.SendWebPurchase(1, 40);
			NetMall.instance.CntGiveCash(5, "offer");
			game.Host.Settle();
			// The marked receipt adds 60 (560), and the web purchase of 40 plus the free 5 make
			// 605. The prompt names only the 5 free cash.
			Assert.Equal(605, GameData.instance.Cash);
			Assert.Equal("获得5免费钻石", TestGame.Text("PromptLabel"));
		}
	}
}
