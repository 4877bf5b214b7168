using UnityEngine;
using Xunit;

public class LoginTests
{
	[Fact]
	public void AnEmailLoginShowsThePlayerOnTheMainHud()
	{
		using (TestGame game = new TestGame())
		{
			game.LoginHero();
			System.Console.WriteLine("Received " + game.Host.Server.Received + " handled " + game.Host.Server.Handled);
			Assert.Equal("Hero", TestGame.Text("MainPlayerName"));
		}
	}
}
