/*
 * These xUnit tests drive the game through the TestGame harness, pressing objects by name and
 * reading back labels, sprites, PlayerPrefs and recorded native calls. They cover the language
 * switch and its persistence across a restart, the music toggle, account binding checks, the find
 * password answers, and the more games list with its download and cache.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SettingsTests
{
	[Fact]
	public void EnglishRelabelsTheGameAndStaysForTheNextStart()
	{
		using (TestGame game = new TestGame())
		{
			game.LoginHero();
			game.Host.Click("SystemSetBtn");
			Assert.Equal("排行榜", TestGame.Text("RankBtn/Label"));
			Assert.Equal("home_cn", TestGame.Sprite("ReturnHomeBtnBG"));

			game.Host.Click("EnglishBtn");
			Assert.Equal("Rankings", TestGame.Text("RankBtn/Label"));
			Assert.Equal("Gold Mine", TestGame.Text("Building2/TitleInfo"));
			Assert.Equal("home_en", TestGame.Sprite("ReturnHomeBtnBG"));
			Assert.True(Host.Find("EnglishOpenSelect").active);
			// Calls UIMain's HelpBtnFunc with help entry "1" to check that help text also follows
			// the language.
			game.Host.Call("UIMain", "HelpBtnFunc", "1");
			Assert.Equal("Tap a building to see what it can do.", TestGame.Text("HelpText"));

			// Boot and LoadMainScene simulate a fresh start of the game.
			game.Host.Boot();
			game.Host.LoadMainScene();
			Assert.Equal(LanguageConfig.ELanguage.English, GameData.LanguageType);
			Assert.Equal("Start", TestGame.Text("gamestart/Label"));
			Assert.Equal("name_EN", TestGame.Sprite("LoginPanel/name"));
			Assert.Equal("findpassword_en", TestGame.Sprite("FindPassword/BG"));
		}
	}

	[Fact]
	public void MusicGoesOffAndOnAgainAndTheSettingsClose()
	{
		using (TestGame game = new TestGame())
		{
			game.LoginHero();
			game.Host.Click("SystemSetBtn");
			AudioSource music = Host.Find("m_MusicSource").GetComponent<AudioSource>();

			// Muting must reach the audio source, GameData, the stored "MusicON" value and both
			// selection markers.
			game.Host.Click("MusicCloseBtn");
			Assert.True(music.mute);
			Assert.False(GameData.IsMusicON);
			Assert.Equal(0, PlayerPrefs.GetInt("MusicON"));
			Assert.True(Host.Find("MusicCloseSelect").active);
			Assert.False(Host.Find("MusicOpenSelect").active);

			game.Host.Click("MusicOpenBtn");
			Assert.False(music.mute);
			Assert.True(GameData.IsMusicON);
			Assert.True(Host.Find("MusicOpenSelect").active);

			// The contact button opens a web address, and the close button deactivates the
			// settings panel.
			game.Host.Click("ContactUsBtn");
			Assert.StartsWith("http://play.google.com/", Application.OpenedURL);
			game.Host.Click("SystemSetCloseBtn");
			Assert.False(Host.Find("SystemSetPanel").active);
		}
	}

	/// <summary>
	/// Fills both bind inputs and presses OK; callers read the outcome from PromptLabel.
	/// </summary>
	static void Bind(TestGame game, string email, string password)
	{
		TestGame.SetInput("EmailInput", email);
		TestGame.SetInput("PasswordInput", password);
		game.Host.Click("AccountBindOKBtn");
	}

	[Fact]
	public void ADeviceAccountBindsAFreeEmailOnly()
	{
		using (TestGame game = new TestGame())
		{
			// A fixed device identifier makes the first start log in with a device account, whose
			// bind panel shows at x 0.
			SystemInfo.deviceUniqueIdentifier = "dev-0002";
			game.Host.Click("gamestart");
			Assert.Equal(0, Host.Find("AccountBind").transform.localPosition.x);
			game.Host.Click("OpenAccountBindBtn");

			// An email without "@", a five-character password and an email already in use each
			// fail with their own prompt. The bind only succeeds on the last attempt.
			Bind(game, "new-game.com", "123456");
			Assert.Equal("请输入正确的邮箱", TestGame.Text("PromptLabel"));
			Bind(game, "new@game.com", "12345");
			Assert.Equal("密码至少需要6位", TestGame.Text("PromptLabel"));
			Bind(game, "other@game.com", "123456");
			Assert.Equal("该邮箱已被使用", TestGame.Text("PromptLabel"));
			Bind(game, "new@game.com", "123456");
			Assert.Equal("帐号绑定成功", TestGame.Text("PromptLabel"));
			Assert.Equal("new@game.com", GameData.instance.Account);
			Assert.Equal("new@game.com", PlayerPrefs.GetString("Account"));
			// After a successful bind the account is stored in GameData and PlayerPrefs, and the
			// bind panel is moved aside to x 5000.
			Assert.Equal(5000, Host.Find("AccountBind").transform.localPosition.x);
		}
	}

	[Fact]
	public void FindPasswordAsksTheWebAndTellsWhatItAnswered()
	{
		using (TestGame game = new TestGame())
		{
			game.Host.Click("FindPassword");
			TestGame.SetInput("FindPasswordEmailInput", "hero@game.com");
			game.Host.Click("FindPasswordOKBtn");
			Assert.Equal("密码已发送到您的邮箱", TestGame.Text("PromptLabel"));
			Assert.False(Host.Find("FindPasswordPanel").active);

			game.Host.Click("FindPassword");
			TestGame.SetInput("FindPasswordEmailInput", "nobody@game.com");
			game.Host.Click("FindPasswordOKBtn");
			// For an unknown email, the prompt carries the web service's error text, here with
			// code 0.
			Assert.Equal("找回密码失败：error: 0", TestGame.Text("PromptLabel"));
		}
	}

	/// <summary>
	/// Keeps only the recorded Android native calls made to the given method.
	/// </summary>
	static AndroidCall[] CallsOf(string method)
	{
		return AndroidJavaObject.Calls.Where(c => c.Method == method).ToArray();
	}

	[Fact]
	public void MoreGamesDownloadOnceThenReadTheirCache()
	{
		using (TestGame game = new TestGame())
		{
			Application.platform = RuntimePlatform.Android;
			// Clearing PlayerPrefs removes any cached list, so the first Init against a missing
			// address has nothing to add.
			PlayerPrefs.DeleteAll();
			string list = MoreGameApi.XML_ADDR;
			MoreGameApi.XML_ADDR = game.Host.Server.HttpUrl + "nothing";
			MoreGameApi.Init();
			Assert.Empty(CallsOf("AddRecommendData"));
			MoreGameApi.XML_ADDR = list;
			MoreGameApi.Init();
			Assert.True(MoreGameApi.IsNewVersion);
			Assert.False(MoreGameApi.ShouldHidden);
			Assert.Contains("com.example.three", PlayerPrefs.GetString("MoreGame_Xml"));
			Assert.Equal("Help text from the server", CallsOf("AddSelfData").Single().Args[4]);
			Assert.Equal("com.example.one", CallsOf("AddRecommendData").Single().Args[0]);
			Assert.Equal("com.example.three", CallsOf("AddNormalData").Single().Args[0]);

			// With the list address broken and the server's help changed, the cached help text is
			// still used. This shows the second Init reads the cache and reports no new version.
			AndroidJavaObject.Calls.Clear();
			game.World.MoreGameHelp = "Changed";
			MoreGameApi.XML_ADDR = game.Host.Server.HttpUrl + "nothing";
			MoreGameApi.Init();
			Assert.False(MoreGameApi.IsNewVersion);
			Assert.Equal("Help text from the server", CallsOf("AddSelfData").Single().Args[4]);
			Assert.Single(CallsOf("AddRecommendData"));

			// An ftp version address makes Init hide the more games entry.
			MoreGameApi.VERSION_ADDR = game.Host.Server.HttpUrl.Replace("http", "ftp");
			MoreGameApi.Init();
			Assert.True(MoreGameApi.ShouldHidden);
			MoreGameApi.XML_ADDR = list;
		}
	}
}
