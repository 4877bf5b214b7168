/*
 * Logs in through the login panel's flows: email and password, device id through gamestart, and
 * the editor's net login. Each flow is checked by the name on the main HUD, and refusals are
 * checked by the prompt or message box. Typed values and saved PlayerPrefs decide which account
 * the start button uses.
 */
using UnityEngine;
using Xunit;

public class LoginTests
{
	[Fact]
	public void AnEmailLoginShowsTheWorldsPlayerOnTheMainHud()
	{
		using (TestGame game = new TestGame())
		{
			game.LoginHero();

			Assert.False(Host.Find("LoginPanel").active);
			Assert.Equal(0, Host.Find("MainUIPanel").transform.localPosition.x);
			Assert.Equal("Hero", TestGame.Text("MainPlayerName"));
			Assert.Equal("5", TestGame.Text("MainPlayerLevel"));
			Assert.Equal("200/1500", TestGame.Text("MainPlayerExp"));
			Assert.Equal("3 000", TestGame.Text("MainGoldNum"));
			Assert.Equal("2 500", TestGame.Text("MainCrystalNum"));
			Assert.Equal("500", TestGame.Text("MainCashNum"));
			Assert.Equal("10 000", TestGame.Text("MainMaxGoldNum"));
			Assert.Equal("2/2", TestGame.Text("MainBuilderQueues"));
			// A successful email login saves the account in PlayerPrefs.
			Assert.Equal("hero@game.com", PlayerPrefs.GetString("Account"));
		}
	}

	[Fact]
	public void AWrongPasswordGivesItsPromptAndASecondTrySucceeds()
	{
		using (TestGame game = new TestGame())
		{
			game.Host.Click("OtherAccounts");
			game.Type("LoginEmailInput", "hero@game.com");
			game.Type("LoginPasswordInput", "1234567");
			game.Host.Click("UserLoginOKBtn");

			Assert.Equal("密码错误", TestGame.Text("PromptLabel"));
			Assert.False(Host.Find("LoginBoxPanel").active);
			Assert.True(Host.Find("LoginPanel").active);

			game.Host.Click("OtherAccounts");
			// The box reopens with the wrong password still typed, and the backspace removes its
			// last character before the second try.
			game.Type("LoginPasswordInput", "\b");
			game.Host.Click("UserLoginOKBtn");
			Assert.Equal("Hero", TestGame.Text("MainPlayerName"));
		}
	}

	[Fact]
	public void ARefusedEntryOpensTheBoxWhoseCountdownFallsUntilItIsClosed()
	{
		using (TestGame game = new TestGame())
		{
			game.Host.Server.AllowEnter = false;
			game.LoginHero();
			Transform box = Host.Find("MessageBoxPanel").transform;

			Assert.Equal(0, box.localPosition.x);
			Assert.Equal("暂时无法进入游戏", TestGame.Text("MessageBoxPanel/Title"));
			int before = Seconds(TestGame.Text("MessageBoxPanel/Time"));
			// At 30 frames per second, 60 frames is about 2 s, and the 1 to 3 range allows for
			// rounding at the second boundary.
			game.Host.Frames(60);
			Assert.InRange(before - Seconds(TestGame.Text("MessageBoxPanel/Time")), 1, 3);
			Assert.InRange(before, 230, 240);
			game.Host.Click("MessageBoxCloseBtn");
			Assert.Equal(2500, box.localPosition.x);
		}
	}

	static int Seconds(string mmss)
	{
		// Expects two-digit minutes and a separator at index 2; for example, "03:55" gives 3 * 60
		// + 55 = 235.
		return int.Parse(mmss.Substring(0, 2)) * 60 + int.Parse(mmss.Substring(3));
	}

	[Fact]
	public void TheStartButtonLogsInWithThisDeviceThenWithTheKeptAccount()
	{
		using (TestGame game = new TestGame())
		{
			SystemInfo.deviceUniqueIdentifier = "dev-0002";
			game.Host.Click("gamestart");
			// With nothing saved, gamestart logs in under the device id as the account.
			Assert.Equal("Player2", TestGame.Text("MainPlayerName"));
			Assert.Equal("dev-0002", GameData.instance.Account);

			// DataExceptionForReStart sends the player back to login, so the second start uses the
			// Account and PassWord pair saved just before it.
			NetControl.instance.DataExceptionForReStart();
			PlayerPrefs.SetString("Account", "hero@game.com");
			PlayerPrefs.SetString("PassWord", "123456");
			game.Host.Click("gamestart");
			Assert.Equal("Hero", TestGame.Text("MainPlayerName"));
		}
	}

	[Fact]
	public void TheEditorsNetLoginLogsInAsTheTypedAccount()
	{
		using (TestGame game = new TestGame(VERSION_TYPE.EDITOR))
		{
			// The editor version hides the OtherAccounts entry and logs in through NetLoginBtn
			// instead.
			Assert.False(Host.Find("OtherAccounts").active);
			game.Host.Click("NetLoginBtn");
			TestGame.SetInput("NetLoginAccountInput", "dev-0002");
			game.Host.Click("NetLoginOKBtn");

			Assert.Equal("Player2", TestGame.Text("MainPlayerName"));
			Assert.False(Host.Find("NetLoginPanel").active);
		}
	}
}
