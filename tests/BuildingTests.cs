/*
 * Drives the city view through the host: clicks open a building's panel, and the asserts then read
 * labels, sprites and colors, the player's GameData and the stored building records. Resources
 * start from the logged-in Hero's values of 3000 gold, 2500 crystal and 500 cash, so each cost or
 * refund can be read off as a difference. Frame calls advance training timers and the rolling HUD
 * numbers.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BuildingTests
{
	static dataprotocol.CntUserBuildInfo Build(int buildID)
	{
		// Single throws if no building, or more than one, has that ID, so a sold or duplicated
		// building breaks the lookup.
		return GameData.instance.BuildInfoList.Single(b => b.BuildID == buildID);
	}

	[Fact]
	public void AGoldMinesActionsGreyAnEmptyCollectAndRedAnUpgradeTooDear()
	{
		using (TestGame game = new TestGame())
		{
			game.LoginHero();
			game.Host.Click("Building2");
			Assert.Equal("金矿", TestGame.Text("BuildingInfoName"));
			Assert.False(Host.Find("CollectGold").GetComponent<UIDisable>().isGray);
			Assert.Equal("300", TestGame.Text("PA1_SourceNum"));
			Assert.Equal("main_crystal", TestGame.Sprite("PA1_SourceType"));
			Assert.Equal(new Color(1, 1, 1, 1), Host.Find("PA1_SourceNum").GetComponent<UILabel>().color);
			Assert.False(Host.Find("ChangeType").active);

			// Clicking the building again rebuilds its panel from the changed data: with no gold
			// stored, Collect turns grey, and 100 crystal is below the 300 upgrade cost, so the
			// cost turns red.
			Build(2).Gold = 0;
			GameData.instance.Crystal = 100;
			game.Host.Click("Building2");
			Assert.True(Host.Find("CollectGold").GetComponent<UIDisable>().isGray);
			Assert.Equal(new Color(1, 0, 0, 1), Host.Find("PA1_SourceNum").GetComponent<UILabel>().color);
		}
	}

	[Fact]
	public void CollectingAddsTheStoreUpToTheCap()
	{
		using (TestGame game = new TestGame())
		{
			game.LoginHero();
			GameData.instance.Gold = 9800;
			game.Host.Click("Building2");
			game.Host.Click("CollectGold");
			// Collecting 200 reaches the 10 000 cap from 9800, so 200 of the store is left. The
			// frames let the rolling HUD label catch up.
			game.Host.Frames(16);

			Assert.Equal(10000, GameData.instance.Gold);
			Assert.Equal(200, Build(2).Gold);
			Assert.Equal("10 000", TestGame.Text("MainGoldNum"));
		}
	}

	[Fact]
	public void UpgradingPaysAndRaisesTheLevelAndSellingRefundsAndRemoves()
	{
		using (TestGame game = new TestGame())
		{
			game.LoginHero();
			game.Host.Click("Building2");
			game.Host.Click("Upgrade");
			Assert.Equal(2, Build(2).Level);
			// The upgrade takes 300 crystal (2500 - 300 = 2200), and the panel refreshes to level
			// 2 with the next cost of 700.
			Assert.Equal(2200, GameData.instance.Crystal);
			Assert.Equal("2", TestGame.Text("BuildingInfoLevel"));
			Assert.Equal("700", TestGame.Text("PA1_SourceNum"));

			game.Host.Click("Sell");
			// Selling refunds 150 crystal (2200 + 150 = 2350), drops the list from 8 buildings to
			// 7 and hides the action buttons.
			Assert.Equal(2350, GameData.instance.Crystal);
			Assert.Null(Host.Find("Building2"));
			Assert.Equal(7, GameData.instance.BuildInfoList.Count);
			Assert.False(Host.Find("Upgrade").active);
		}
	}

	[Fact]
	public void TheTowerDebrisAndADraggedBuildingFollowTheirRules()
	{
		using (TestGame game = new TestGame())
		{
			game.LoginHero();
			game.Host.Click("Building8");
			Assert.Equal("30", TestGame.Text("Resupply/SourceNum"));
			Assert.Equal("main_crystaltower_down", TestGame.Sprite("ChangeType/Sprite"));
			game.Host.Click("ChangeType");
			Assert.Equal("main_crystaltower_up", TestGame.Sprite("ChangeType/Sprite"));
			game.Host.Click("Resupply");
			Assert.Equal(50, Build(8).Crystal);
			// Resupplying fills the tower to 50 crystal and charges the player 30 (2500 - 30 =
			// 2470), after which the button turns grey.
			Assert.Equal(2470, GameData.instance.Crystal);
			Assert.True(Host.Find("Resupply").GetComponent<UIDisable>().isGray);

			// Sell is hidden while a drag is in progress and comes back when the drag ends. A drop
			// at x = 50 is stored as PosX 25.
			BuildingManager.instance.DragSelectedStart();
			Assert.False(Host.Find("Sell").active);
			BuildingManager.instance.DragSelectedEnd(new Vector3(50, 50, 0));
			Assert.True(Host.Find("Sell").active);
			Assert.Equal(25, Build(8).PosX);

			game.Host.Click("Debris1");
			game.Host.Click("Remove");
			Assert.Null(Host.Find("Debris1"));
			// Removing the debris costs 100 gold (3000 - 100 = 2900) and destroys its object.
			Assert.Equal(2900, GameData.instance.Gold);
		}
	}

	[Fact]
	public void FramesFinishSoldiersAndTheQueueMovesUp()
	{
		using (TestGame game = new TestGame())
		{
			game.LoginHero();
			game.Host.Click("TrainBtn");
			Assert.Equal("troop_warrior", TestGame.Sprite("CurraheePanel/Slot1/Icon"));
			Assert.Equal("3", TestGame.Text("CurraheePanel/Slot1/Count"));
			Assert.Equal("troop_giant", TestGame.Sprite("CurraheePanel/Slot2/Icon"));
			Assert.Equal("8/20", TestGame.Text("CurraheeTrainMaxLabel"));

			// Two warriors of 20 s and a giant of 60 s wait behind the warrior in training.
			float first = BuildingManager.instance.TroopTimeLeft() - 100;
			game.Host.Frames((int)(first * 30) + 2);
			Assert.Equal("2", TestGame.Text("CurraheePanel/Slot1/Count"));
			Assert.Equal(11, GameData.instance.People);
			Assert.Equal("7/20", TestGame.Text("CurraheeTrainMaxLabel"));
			Assert.Equal("11/50", TestGame.Text("CurraheePopulationMaxLabel"));

			// 40 s finishes both remaining 20 s warriors, so the giant moves to slot 1 and people
			// rise from 11 to 13. The total time may round to either 59 s or 1 m 0 s.
			game.Host.Frames(40 * 30);
			Assert.Equal("troop_giant", TestGame.Sprite("CurraheePanel/Slot1/Icon"));
			Assert.Equal("1", TestGame.Text("CurraheePanel/Slot1/Count"));
			Assert.False(Host.Find("CurraheePanel/Slot2/Icon").active);
			Assert.Contains(TestGame.Text("CurraheeTotalTime"), new[] { "59s", "1m 0s" });
			Assert.Equal(13, GameData.instance.People);
		}
	}

	[Fact]
	public void FinishingWithCashPaysForTheTimeLeftAndEmptiesTheQueue()
	{
		using (TestGame game = new TestGame())
		{
			game.LoginHero();
			game.Host.Click("TrainBtn");
			float left = BuildingManager.instance.TroopTimeLeft();
			// The price comes from SceneMain.EC_TIME_NEED_CASH applied to the whole time left, so
			// the label and the charge always agree.
			Assert.Equal(SceneMain.EC_TIME_NEED_CASH(left).ToString(), TestGame.Text("CurraheeNeedCashLabel"));

			Assert.Equal(0, Host.Find("ConsumeUIPanel").transform.localPosition.x);
			game.Host.Click("CurraheeFinishBtn");
			Assert.Equal(500 - SceneMain.EC_TIME_NEED_CASH(left), GameData.instance.Cash);
			Assert.Equal(GameData.instance.Cash.ToString(), TestGame.Text("ConsumeCashNum"));
			Assert.Empty(GameData.instance.TroopQueue);
			// Every queued troop finishes at once, so the 8 troops in the queue raise people from
			// 10 to 18.
			Assert.Equal(18, GameData.instance.People);
			Assert.False(Host.Find("CurraheePanel/Slot1/Icon").active);
			Assert.Equal("0", TestGame.Text("CurraheeNeedCashLabel"));

			game.Host.Click("CurraheeCloseBtn");
			Assert.False(Host.Find("CurraheePanel").active);
			// Closing moves the consume panel back to x = 2500, the position these tests read as
			// hidden.
			Assert.Equal(2500, Host.Find("ConsumeUIPanel").transform.localPosition.x);
		}
	}

	[Fact]
	public void TheMagicStoreListsCountsAndLevelsAndOneMagicCanBeTakenOff()
	{
		using (TestGame game = new TestGame())
		{
			game.LoginHero();
			game.Host.Click("MagicBtn");
			Assert.Equal("x2", TestGame.Text("Store1/Count"));
			Assert.Equal("1", TestGame.Text("Store1/Level"));
			Assert.Equal("magic_heal", TestGame.Sprite("Store1/Icon"));
			Assert.Equal("x1", TestGame.Text("Store2/Count"));
			Assert.Equal("2", TestGame.Text("Store2/Level"));
			Assert.False(Host.Find("Store3").active);
			Assert.Equal("4/6", TestGame.Text("TargetMagicLabel"));
			Assert.Equal("2", TestGame.Text("PracticePanel/Slot1/Count"));

			// Reducing the slot lowers that queue entry from 2 to 1 and updates both the slot
			// label and the population label.
			game.Host.Click("PracticePanel/Slot1/Reduce");
			Assert.Equal(1, GameData.instance.MagicQueue[0].Count);
			Assert.Equal("1", TestGame.Text("PracticePanel/Slot1/Count"));
			Assert.Equal(5, GameData.instance.PredictMagics);
			Assert.Equal("1/6", TestGame.Text("MagicPopulationMaxLabel"));
		}
	}

	[Fact]
	public void ANewBuildingIsPlacedAndPaidOnlyOnAFreeSpot()
	{
		using (TestGame game = new TestGame())
		{
			game.LoginHero();
			BuildingManager.instance.StartNewBuilding(BuildingControl.GOLD_MINE);
			BuildingManager.instance.MoveNewBuilding(new Vector3(50, 50, 0));
			game.Host.Frames(1);
			// The spot at (50, 50) is taken, so the OK sprite is the blocked variant,
			// OKNewBuilding refuses, and the create panel stays open.
			Assert.Equal("building_ok_2", TestGame.Sprite("CBOKBtnSprite"));
			Assert.False(UIMain.instance.OKNewBuilding());
			Assert.NotEqual(2500, Host.Find("CreateBuildingUIPanel").transform.localPosition.x);

			BuildingManager.instance.MoveNewBuilding(new Vector3(300, 50, 0));
			game.Host.Frames(1);
			Assert.Equal("building_ok", TestGame.Sprite("CBOKBtnSprite"));
			game.Host.Click("CBOKBtnSprite");
			Assert.Equal(9, GameData.instance.BuildInfoList.Count);
			// Placing on the free spot adds the 9th building and costs 150 crystal (2500 - 150 =
			// 2350).
			Assert.Equal(2350, GameData.instance.Crystal);
			Assert.Equal(2500, Host.Find("CreateBuildingUIPanel").transform.localPosition.x);

			BuildingManager.instance.StartNewBuilding(BuildingControl.GOLD_MINE);
			// Cancelling discards the unplaced building, so neither Building10 nor a 10th record
			// appears.
			game.Host.Click("CBCancelBtn");
			Assert.Null(Host.Find("Building10"));
			Assert.Equal(9, GameData.instance.BuildInfoList.Count);
		}
	}

	[Fact]
	public void SceneReferenceIsFoundOnTheBuildingContainer()
	{
		using (TestGame game = new TestGame())
		{
			// After the singletons are reset, SceneReference.instance is looked up again and must
			// resolve to the BuildingContainer and the main camera.
			TestGame.ResetSingletons();
			Assert.Equal("BuildingContainer", SceneReference.instance.name);
			Assert.Same(Host.Find("BuildingContainer").transform, SceneReference.instance.Self_TF);
			Assert.Same(Host.Find("Main_Camera").GetComponent<Camera>(), SceneReference.instance.Main_Camera);
		}
	}
}
