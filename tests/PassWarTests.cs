/*
 * Covers the loading shade and the war flow. Entering a map or a strike back runs the shade and
 * frames before the stage panel shows its loot and beast. Host.Call sends Battle messages for
 * Begin and the reported destroyed share, and WarEndBtn opens the result panel. Loot and damage
 * follow that share, and the home and close buttons bring the city back.
 */
using UnityEngine;
using Xunit;

public class PassWarTests
{
	[Fact]
	public void TheShadeClosesRunsItsActionOnceThenItsHomeButtonPartsAndHidesIt()
	{
		using (TestGame game = new TestGame())
		{
			game.LoginHero();
			LoadingShadeScript shade = LoadingShadeScript.instance;
			Transform right = Host.Find("RightPart").transform;
			float distance = CameraControl.instance.CurCameraDis;
			int runs = 0;
			int others = 0;
			shade.isShowReturnHomeBtn = true;
			shade.StartLoadingShade(() => runs++);
			// The second start arrives while the first shade is running and is ignored, so its
			// action never runs.
			shade.StartLoadingShade(() => others++);
			// RightPart starts at x = 1300 and slides in over the next frames while the camera
			// pulls back.
			Assert.Equal(1300, right.localPosition.x);

			game.Host.Frames(5);
			Assert.InRange(right.localPosition.x, 1, 1299);
			Assert.True(CameraControl.instance.CurCameraDis > distance);
			// Waits up to 100 frames for the action to run, and the 25 extra frames let the shade
			// settle in Appear_State with its home button.
			for (int i = 0; i < 100 && runs == 0; i++)
				game.Host.Frames(1);
			game.Host.Frames(25);
			Assert.Equal(LoadingShadeScript.SHADE_STATE.Appear_State, shade.GetShadeState());
			game.Host.Click("ReturnHomeBtn");
			game.Host.Frames(60);
			Assert.Equal(LoadingShadeScript.SHADE_STATE.Empty_State, shade.GetShadeState());
			Assert.False(shade.gameObject.active);
			// The home button ends the shade, deactivates it and slides RightPart back past x =
			// 1000.
			Assert.True(right.localPosition.x > 1000);
			Assert.Equal(1, runs);
			Assert.Equal(0, others);
		}
	}

	static void EnterMap(TestGame game, string map)
	{
		game.Host.Click(map);
		// 100 frames give the shade time to finish before the stage is read.
		game.Host.Frames(100);
	}

	static TestGame Editor()
	{
		TestGame game = new TestGame(VERSION_TYPE.EDITOR);
		game.Host.Click("NetLoginBtn");
		// NetLoginEditorBtn logs in without typing an account.
		game.Host.Click("NetLoginEditorBtn");
		return game;
	}

	[Fact]
	public void AChosenMapShowsItsNameLootAndBeast()
	{
		using (TestGame game = Editor())
		{
			Assert.True(Host.Find("Dragon_Lair").active);
			EnterMap(game, "Goblin_Camp");

			Assert.Equal(PassManager.PASS_STATE.PS_Wait, PassManager.instance.PassState);
			Assert.Equal("Goblin Camp", TestGame.Text("StageInfoPanel/Name"));
			Assert.Equal("800", TestGame.Text("PassGoldNum"));
			Assert.Equal("1 200", TestGame.Text("PassCrystalNum"));
			Assert.Equal("50", TestGame.Text("PassMarrowNum"));
			Assert.Equal("狼", TestGame.Text("PassBeastName"));
			Assert.Equal("beast_wolf", TestGame.Sprite("PassBeastIcon"));
			// The enemy map holds 4 buildings in BuildingContainer, against the city's 9.
			Assert.Equal(4, Host.Find("BuildingContainer").transform.childCount);

			game.Host.Click("StageCloseBtn");
			// A Begin message after the stage closed leaves the state PS_None, and the city map
			// list is shown again.
			game.Host.Call("Battle", "Begin", null);
			Assert.Equal(PassManager.PASS_STATE.PS_None, PassManager.instance.PassState);
			Assert.True(Host.Find("Dragon_Lair").active);
			Assert.NotEqual(0, Host.Find("MainUIPanel").transform.localPosition.x);
		}
	}

	[Fact]
	public void AReportedShareFillsTheWarBar()
	{
		using (TestGame game = Editor())
		{
			EnterMap(game, "Goblin_Camp");
			game.Host.Call("Battle", "Begin", null);
			game.Host.Call("Battle", "Destroyed", "45");

			Assert.True(Host.Find("WarUIPanel").active);
			// The reported "45" becomes a slider value of 0.45 and the label 45%.
			Assert.Equal(0.45f, Host.Find("PassProportionBar").GetComponent<UISlider>().sliderValue);
			Assert.Equal("45%", TestGame.Text("PassProportionNum"));
		}
	}

	[Fact]
	public void EndingTheFightShowsWinOrLoseByLanguageWithLootAndBeast()
	{
		using (TestGame game = Editor())
		{
			EnterMap(game, "Goblin_Camp");
			game.Host.Call("Battle", "Begin", null);
			game.Host.Call("Battle", "Destroyed", "60");
			game.Host.Click("WarEndBtn");

			Assert.Equal("win_CN", TestGame.Sprite("WarReportFight"));
			// At 60%, the map's 800 gold, 1200 crystal and 50 marrow give 480, 720 and 30.
			Assert.Equal("480", TestGame.Text("WarGoldNum"));
			Assert.Equal("720", TestGame.Text("WarCrystalNum"));
			Assert.Equal("30", TestGame.Text("WarOverPanel/MarrowNum"));
			Assert.Equal("60%", TestGame.Text("WarTotalDamage"));
			Assert.Equal("beast_bg_1", TestGame.Sprite("beasRarity"));
			Assert.True(Host.Find("beastStar4").active);
			Assert.False(Host.Find("beastStar3").active);

			game.Host.Click("WarOverHomeBtn");
			game.Host.Frames(100);
			// The language is switched before the second fight, so this result uses the EN sprite.
			// A 30% share on Dragon_Lair loses and shows no beast.
			SceneMain.instance.SetLanguageType(LanguageConfig.ELanguage.English);
			EnterMap(game, "Dragon_Lair");
			game.Host.Call("Battle", "Begin", null);
			game.Host.Call("Battle", "Destroyed", "30");
			game.Host.Click("WarEndBtn");
			Assert.Equal("lose_EN", TestGame.Sprite("WarReportFight"));
			Assert.False(Host.Find("WarOverPanel/beast").active);
		}
	}

	[Fact]
	public void StrikeBackEntersTheWarAndTheHomeButtonBringsTheCityBack()
	{
		using (TestGame game = new TestGame())
		{
			game.LoginHero();
			StrikeBack(game, "Report1");

			Assert.Equal(PassManager.PASS_STATE.PS_Wait, PassManager.instance.PassState);
			Assert.Equal("Raider", TestGame.Text("StageInfoPanel/Name"));
			// Strike back uses the report's opponent, Raider, as the stage, with 2800 gold and the
			// wolf.
			Assert.Equal("2 800", TestGame.Text("PassGoldNum"));
			Assert.Equal("狼", TestGame.Text("PassBeastName"));
			Assert.Equal(4, Host.Find("BuildingContainer").transform.childCount);

			game.Host.Click("StageHomeBtn");
			game.Host.Frames(100);
			Assert.Equal(PassManager.PASS_STATE.PS_None, PassManager.instance.PassState);
			// Going home rebuilds the 9 city objects and puts the main UI back at x = 0.
			Assert.Equal(9, Host.Find("BuildingContainer").transform.childCount);
			Assert.False(Host.Find("StageInfoPanel").active);
			Assert.Equal(0, Host.Find("MainUIPanel").transform.localPosition.x);
		}
	}

	static void StrikeBack(TestGame game, string report)
	{
		game.Host.Click("BFReportBtn");
		// Needs the report panel already on its first page, since only shown reports have a
		// clickable button.
		game.Host.Click(report + "/Btns/StrikeBackBtn");
		game.Host.Frames(100);
	}

	[Fact]
	public void ClosingAStrikeBacksStageBringsTheCityBackAndAFightsLootIncludesMarrow()
	{
		using (TestGame game = new TestGame())
		{
			game.LoginHero();
			StrikeBack(game, "Report3");
			game.Host.Click("StageCloseBtn");
			Assert.Equal(PassManager.PASS_STATE.PS_None, PassManager.instance.PassState);
			Assert.Equal(9, Host.Find("BuildingContainer").transform.childCount);
			Assert.Equal(0, Host.Find("MainUIPanel").transform.localPosition.x);

			StrikeBack(game, "Report3");
			game.Host.Call("Battle", "Begin", null);
			game.Host.Call("Battle", "Destroyed", "45");
			game.Host.Click("WarEndBtn");
			// 45% of Report3's loot gives 90 marrow, which takes the player's marrow to 190 at
			// once. The HUD label shows it after the frames.
			Assert.Equal("90", TestGame.Text("WarOverPanel/MarrowNum"));
			Assert.Equal(190, GameData.instance.Marrow);
			game.Host.Frames(60);
			Assert.Equal("190", TestGame.Text("MainMarrowNum"));
		}
	}

	[Fact]
	public void PlaybackShowsTheReportsResult()
	{
		using (TestGame game = new TestGame())
		{
			game.LoginHero();
			game.Host.Click("BFReportBtn");
			game.Host.Click("Report1/Btns/PlayBackBtn");

			Assert.False(Host.Find("BattleReportPanel").active);
			Assert.Equal("win_CN", TestGame.Sprite("WarReportFight"));
			// Playback closes the report panel and shows Report1's stored result: win, 1200 gold,
			// 800 crystal, 75% and no beast.
			Assert.Equal("1200", TestGame.Text("WarGoldNum"));
			Assert.Equal("800", TestGame.Text("WarCrystalNum"));
			Assert.Equal("75%", TestGame.Text("WarTotalDamage"));
			Assert.False(Host.Find("WarOverPanel/beast").active);
		}
	}
}
