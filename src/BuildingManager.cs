/*
 * Keeps the scene's buildings in step with GameData: BuildCity and ReturnToCity show the player's
 * city, and GoToPassWarState shows a pass war's base from GameData's Tuitu dictionaries; each
 * rebuilds the shown list from scratch. A click selects a building, whose BuildingControl lists
 * its actions, and ExecutePlayerActions pays or gains through SceneMain and changes GameData's
 * lists and caps. A new building is created unpaid, moved cell by cell while UIMain is told
 * whether the spot is free, and is paid for and added to BuildInfoList only on OK. Update counts
 * down the front unit of the troop and magic queues while mQueuesRunning is set; BuildCity sets it
 * and ClearBuildings clears it.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;
using dataprotocol;

/// <summary>
/// The buildings in the scene (the player's city or the base of a pass war), the selected one and
/// its actions, the placing of a new building, and the training and brewing queues.
/// </summary>
public class BuildingManager : MonoBehaviour
{
	/// <summary>
	/// One map cell spans 10 scene units: cell (3,2) sits at (30,20), and a drop at (34,16) rounds
	/// to cell (3,2).
	/// </summary>
	const float CellSize = 10;
	// "Not enough resources"
	const int NotEnoughTextID = 130160;

	static BuildingManager sInstance;

	/// <summary>
	/// Awake sets the instance; before Awake, the first use looks it up on the object named
	/// BuildingContainer.
	/// </summary>
	public static BuildingManager instance
	{
		get
		{
			if (sInstance == null)
				sInstance = GameObject.Find("BuildingContainer").GetComponent<BuildingManager>();
			return sInstance;
		}
	}

	public string CurrEditorMapName;

	/// <summary>
	/// Every building and debris object now in the scene, including one being placed; IsFree and
	/// FindBuilding search only this list.
	/// </summary>
	readonly List<Building> mShown = new List<Building>();
	Building mSelected;
	/// <summary>
	/// Set while a new building is being placed; it blocks selection and a second placement.
	/// </summary>
	Building mNewBuilding;
	// What is left of the unit in training or brewing; the queues run from the city's building
	// after a login until the player leaves.
	float mTroopLeft;
	float mMagicLeft;
	bool mQueuesRunning;

	void Awake()
	{
		sInstance = this;
	}

	public Building Selected
	{
		get { return mSelected; }
	}

	#region The shown buildings
	// The player's city after a login.
	public void BuildCity()
	{
		GameData data = GameData.instance;
		// The front entry's LeftTime is the time left on its unit; an empty queue starts at 0.
		mTroopLeft = data.TroopQueue.Count > 0 ? data.TroopQueue[0].LeftTime : 0;
		mMagicLeft = data.MagicQueue.Count > 0 ? data.MagicQueue[0].LeftTime : 0;
		// From here the queues count down every frame, also while a pass war's base is shown,
		// until ClearBuildings.
		mQueuesRunning = true;
		ReturnToCity();
	}

	public void ReturnToCity()
	{
		ShowBuildings(GameData.instance.BuildInfoList, GameData.instance.DebrisInfoList);
	}

	// The player leaves: no city, no queues.
	public void ClearBuildings()
	{
		mQueuesRunning = false;
		DestroyShown();
	}

	/// <summary>
	/// The selection and any unplaced building are dropped too, since their objects are destroyed
	/// with the rest.
	/// </summary>
	void DestroyShown()
	{
		mSelected = null;
		mNewBuilding = null;
		foreach (Building b in mShown)
			UnityEngine.Object.Destroy(b.gameObject);
		mShown.Clear();
	}

	/// <summary>
	/// The Building objects hold the very info objects of the given lists, so later actions change
	/// those entries in place.
	/// </summary>
	void ShowBuildings(IEnumerable<CntUserBuildInfo> builds, IEnumerable<CntUserDebrisInfo> debris)
	{
		DestroyShown();
		foreach (CntUserBuildInfo build in builds)
			CreateBuilding(build, null);
		foreach (CntUserDebrisInfo d in debris)
			CreateBuilding(null, d);
		RefreshBuildTitleText();
	}

	Building CreateBuilding(CntUserBuildInfo build, CntUserDebrisInfo debris)
	{
		// Names such as Building7 or Debris3 let the objects be found by name.
		GameObject go = new GameObject(build != null ? "Building" + build.BuildID : "Debris" + debris.DebrisID);
		go.transform.parent = SceneReference.instance.Self_TF;
		Building b = go.AddComponent<Building>();
		b.BuildingControl = new BuildingControl();
		b.BuildingControl.BuildInfo = build;
		b.BuildingControl.DebrisInfo = debris;
		// Each building gets its own active copy of the TitleInfo template as its name label.
		GameObject title = HelperTool.InstanceObject((GameObject)SceneReference.instance.TitleInfo);
		title.transform.parent = go.transform;
		title.SetActiveRecursively(true);
		b.Title = title.GetComponent<UILabel>();
		b.Title.text = LanguageConfig.GetText(b.BuildingControl.NameID);
		Place(b);
		mShown.Add(b);
		return b;
	}

	/// <summary>
	/// Only the scene object goes; callers remove the info from GameData themselves.
	/// </summary>
	void RemoveShown(Building b)
	{
		mShown.Remove(b);
		UnityEngine.Object.Destroy(b.gameObject);
	}

	// The cell of a point of the scene.
	static void SetCell(CntUserBuildInfo info, Vector3 position)
	{
		info.PosX = Mathf.RoundToInt(position.x / CellSize);
		info.PosY = Mathf.RoundToInt(position.y / CellSize);
	}

	void Place(Building b)
	{
		// Only the cell is stored, and the position is derived back from it, so a dropped building
		// snaps to the grid.
		b.transform.localPosition = new Vector3(b.BuildingControl.PosX * CellSize, b.BuildingControl.PosY * CellSize, 0);
	}

	// A spot is free inside the map and away from every other building and debris.
	bool IsFree(Building b)
	{
		BuildingControl c = b.BuildingControl;
		// The bounds come from map 1 of MapConfig.
		MapInfo map = MapConfig.Dict[1];
		// A building of Size 3 at PosX 8 on a map 10 wide fails, since 8 + 3 > 10; at PosX 7 it
		// fits.
		if (c.PosX < 0 || c.PosY < 0 || c.PosX + c.Size > map.Width || c.PosY + c.Size > map.Height)
			return false;
		foreach (Building other in mShown)
		{
			BuildingControl o = other.BuildingControl;
			// Squares clash only when they overlap on both axes; touching edges are allowed: a
			// size-2 square at x 0 and another at x 2 pass, since 2 < 2 is false.
			if (other != b && c.PosX < o.PosX + o.Size && o.PosX < c.PosX + c.Size && c.PosY < o.PosY + o.Size && o.PosY < c.PosY + c.Size)
				return false;
		}
		return true;
	}

	public Building GetCastle()
	{
		return FindBuilding(BuildingControl.CASTLE);
	}

	// The first shown building of a type, null when there is none.
	Building FindBuilding(int buildItemID)
	{
		return mShown.Find(b => b.BuildingControl.BuildInfo != null && b.BuildingControl.BuildInfo.BuildItemID == buildItemID);
	}

	public void RefreshBuildTitleText()
	{
		foreach (Building b in mShown)
			b.Title.text = LanguageConfig.GetText(b.BuildingControl.NameID);
	}
	#endregion

	#region Selection and actions
	// The player's own buildings answer a click; a pass war's base and a building being placed do not.
	public void SelectBuilding(Building b)
	{
		// While a building is being placed, or in any pass state but PS_None, a click changes
		// nothing.
		if (mNewBuilding != null || PassManager.instance.PassState != PassManager.PASS_STATE.PS_None)
			return;
		mSelected = b;
		UIMain.instance.SetBuildingInfo(b.BuildingControl);
		UIMain.instance.ChangeShowPlayerActions(b.BuildingControl.GetActions());
	}

	public void PlayerActionReflash()
	{
		if (mSelected != null)
			UIMain.instance.ChangeShowPlayerActions(mSelected.BuildingControl.GetActions());
		else
			UIMain.instance.ExitPlayerActions();
	}

	public void ExecutePlayerActions(PlayerAction action)
	{
		// Debris has no BuildInfo, so info is null for it and GetActions offers it only Remove,
		// which reads DebrisInfo.
		if (mSelected == null)
			return;
		GameData data = GameData.instance;
		BuildingControl c = mSelected.BuildingControl;
		CntUserBuildInfo info = c.BuildInfo;
		switch (action)
		{
			case PlayerAction.Upgrade:
				// GetActions offers Upgrade only while this next level exists.
				BuildingLevelInfo next = BuildingLevelConfig.GetInfo(info.BuildItemID, info.Level + 1);
				if (!Pay(next.CostType, next.CostNum))
					return;
				// Capacity is read before and after the level rises, so a store going from 1000 to
				// 1500 raises its cap by 500.
				int oldCapacity = c.LevelInfo.Capacity;
				info.Level++;
				AddCapacity(info.BuildItemID, c.LevelInfo.Capacity - oldCapacity);
				UIMain.instance.SetBuildingInfo(c);
				break;
			case PlayerAction.CollectGold:
				// Collects only what fits under the cap: 300 in the mine with 900 of 1000 held
				// takes 100 and leaves 200 in the mine.
				int gold = Mathf.Min(info.Gold, data.Max_Gold - data.Gold);
				info.Gold -= gold;
				SceneMain.instance.AddPlayerGold(gold);
				break;
			case PlayerAction.CollectCrystal:
				int crystal = Mathf.Min(info.Crystal, data.Max_Crystal - data.Crystal);
				info.Crystal -= crystal;
				SceneMain.instance.AddPlayerCrystal(crystal);
				break;
			case PlayerAction.Remove:
				DebrisItemInfo debris = BuildingConfig.DebrisDict[c.DebrisInfo.DebrisItemID];
				if (!Pay(debris.RemoveType, debris.RemoveNum))
					return;
				// The debris leaves GameData's list first, then the scene, and the selection is
				// cleared.
				data.DebrisInfoList.Remove(c.DebrisInfo);
				RemoveShown(mSelected);
				mSelected = null;
				break;
			case PlayerAction.Sell:
				// Refunds half the current level's cost with integer division, so a cost of 25
				// gives back 12, and takes away the whole capacity the building gave.
				Gain(c.LevelInfo.CostType, c.LevelInfo.CostNum / 2);
				AddCapacity(info.BuildItemID, -c.LevelInfo.Capacity);
				data.BuildInfoList.Remove(info);
				RemoveShown(mSelected);
				mSelected = null;
				break;
			case PlayerAction.ChangeType:
				// State flips between 0 and 1, which GetActions reads to label the tower's button.
				info.State = 1 - info.State;
				break;
			case PlayerAction.Resupply:
				// Refills the tower to its level's capacity, paid in crystal: capacity 500 with
				// 120 left costs 380.
				if (!Pay(2, c.LevelInfo.Capacity - info.Crystal))
					return;
				info.Crystal = c.LevelInfo.Capacity;
				break;
			case PlayerAction.FinishNow:
				// GetActions offers FinishNow only for the barracks and the magic building, so the
				// other case is the magic building.
				if (info.BuildItemID == BuildingControl.BARRACKS)
					CurraheeUseCashAcc();
				else
					MagicUseCashAcc();
				break;
		}
	}

	// Pays a cost (type 1 gold, 2 crystal, 3 cash); false, with a prompt, when it is short.
	bool Pay(int type, int num)
	{
		GameData data = GameData.instance;
		// Any type but 1 or 2 is checked against cash.
		int have = type == 1 ? data.Gold : type == 2 ? data.Crystal : data.Cash;
		// Having exactly the cost is enough; when short, nothing is spent.
		if (have < num)
		{
			UIMain.instance.PopPromptMessage(NotEnoughTextID);
			return false;
		}
		Gain(type, -num);
		return true;
	}

	void Gain(int type, int num)
	{
		// A negative amount spends; cash changes carry the reason "building".
		if (type == 1)
			SceneMain.instance.AddPlayerGold(num);
		else if (type == 2)
			SceneMain.instance.AddPlayerCrystal(num);
		else
			SceneMain.instance.AddPlayerCashWithReason(num, "building");
	}

	// Stores raise the storage caps, the magic building the room for magics.
	void AddCapacity(int buildItemID, int capacity)
	{
		GameData data = GameData.instance;
		// Other building types change no cap; selling passes a negative capacity.
		if (buildItemID == BuildingControl.GOLD_STORE)
		{
			data.Max_Gold += capacity;
			UIMain.instance.SetMainMaxGoldNum();
		}
		else if (buildItemID == BuildingControl.CRYSTAL_STORE)
		{
			data.Max_Crystal += capacity;
			UIMain.instance.SetMainMaxCrystalNum();
		}
		else if (buildItemID == BuildingControl.MAGIC_FACTORY)
		{
			data.Max_Magics += capacity;
		}
	}

	// The selected building is dragged: its actions hide, and come back where it is dropped.
	public void DragSelectedStart()
	{
		UIMain.instance.HidePlayerActionForMoveStart();
	}

	public void DragSelectedEnd(Vector3 position)
	{
		// Needs a selected building, not debris, since it reads BuildInfo.
		CntUserBuildInfo info = mSelected.BuildingControl.BuildInfo;
		int oldX = info.PosX;
		int oldY = info.PosY;
		SetCell(info, position);
		// An occupied or off-map drop restores the old cell, so the building snaps back.
		if (!IsFree(mSelected))
		{
			info.PosX = oldX;
			info.PosY = oldY;
		}
		// Placing on success too turns the dropped point into the cell's exact position.
		Place(mSelected);
		UIMain.instance.ResumePlayerActionForMoveOver();
	}
	#endregion

	#region New building
	// A shop starts placing a new building of a type; it is paid when placed.
	public void StartNewBuilding(int buildItemID)
	{
		// One building is placed at a time; a second call is ignored.
		if (mNewBuilding != null)
			return;
		mSelected = null;
		UIMain.instance.ExitPlayerActions();
		CntUserBuildInfo info = new CntUserBuildInfo();
		// The new id is one above the highest shown building's id, debris ignored: ids 1, 4 and 9
		// give 10.
		foreach (Building b in mShown)
		{
			if (b.BuildingControl.BuildInfo != null)
				info.BuildID = Mathf.Max(info.BuildID, b.BuildingControl.BuildInfo.BuildID);
		}
		info.BuildID++;
		info.BuildItemID = buildItemID;
		// Level 1 makes LevelInfo give the first level's cost and capacity.
		info.Level = 1;
		// The new building joins mShown at once; IsFree skips it by identity, and SelectBuilding
		// refuses clicks while it is set.
		mNewBuilding = CreateBuilding(info, null);
		UIMain.instance.StartEndShowCBOperate(true, mNewBuilding.transform);
		UIMain.instance.SetCBCurCorrdRight(IsFree(mNewBuilding));
	}

	// The building being placed is dragged to a point of the scene.
	public void MoveNewBuilding(Vector3 position)
	{
		SetCell(mNewBuilding.BuildingControl.BuildInfo, position);
		Place(mNewBuilding);
		UIMain.instance.SetCBCurCorrdRight(IsFree(mNewBuilding));
	}

	public bool OKNewBuilding()
	{
		// A taken spot or a cost that cannot be paid keeps the building in hand; only success adds
		// it to BuildInfoList.
		if (mNewBuilding == null || !IsFree(mNewBuilding))
			return false;
		BuildingLevelInfo level = mNewBuilding.BuildingControl.LevelInfo;
		if (!Pay(level.CostType, level.CostNum))
			return false;
		GameData.instance.BuildInfoList.Add(mNewBuilding.BuildingControl.BuildInfo);
		AddCapacity(mNewBuilding.BuildingControl.BuildInfo.BuildItemID, level.Capacity);
		mNewBuilding = null;
		UIMain.instance.StartEndShowCBOperate(false, null);
		return true;
	}

	public void CancelNewBuilding()
	{
		if (mNewBuilding == null)
			return;
		// Cancelling refunds nothing, since nothing was paid.
		RemoveShown(mNewBuilding);
		mNewBuilding = null;
		UIMain.instance.StartEndShowCBOperate(false, null);
	}
	#endregion

	#region Training and brewing
	void Update()
	{
		GameData data = GameData.instance;
		if (!mQueuesRunning)
			return;
		if (data.TroopQueue.Count > 0)
		{
			// The front unit counts down by frame time; at 0 one unit finishes and the next starts
			// at its full NeedTime, so any overshoot is dropped and at most one unit finishes per
			// frame.
			mTroopLeft -= Time.deltaTime;
			if (mTroopLeft <= 0)
				FinishOneTroop(data.TroopQueue);
			// Checked again because finishing a unit can empty the queue.
			if (data.TroopQueue.Count > 0)
				UIMain.instance.CreateSoilderReflash(data.TroopQueue[0].Count, TimeSpan.FromSeconds(mTroopLeft), data.TroopQueue[0].NeedTime, QueueRest(data.TroopQueue));
		}
		if (data.MagicQueue.Count > 0)
		{
			mMagicLeft -= Time.deltaTime;
			if (mMagicLeft <= 0)
				FinishOneMagic(data.MagicQueue);
			if (data.MagicQueue.Count > 0)
				UIMain.instance.CreateMagicReflash(data.MagicQueue[0].Count, TimeSpan.FromSeconds(mMagicLeft), data.MagicQueue[0].NeedTime, QueueRest(data.MagicQueue));
		}
	}

	// The seconds of a queue after the unit in work.
	static int QueueRest(List<CntUserQueueInfo> queue)
	{
		// A front entry of 3 units at 20 s and a second of 2 at 30 s give 2*20 + 2*30 = 100 s
		// after the unit in work.
		int rest = (queue[0].Count - 1) * queue[0].NeedTime;
		for (int i = 1; i < queue.Count; i++)
			rest += queue[i].Count * queue[i].NeedTime;
		return rest;
	}

	public float TroopTimeLeft()
	{
		// The unit in work's remaining time plus everything queued behind it.
		return GameData.instance.TroopQueue.Count > 0 ? mTroopLeft + QueueRest(GameData.instance.TroopQueue) : 0;
	}

	public float MagicTimeLeft()
	{
		return GameData.instance.MagicQueue.Count > 0 ? mMagicLeft + QueueRest(GameData.instance.MagicQueue) : 0;
	}

	// The population in the training queue, and the barracks' room.
	public int TroopQueuePopulation()
	{
		int num = 0;
		foreach (CntUserQueueInfo q in GameData.instance.TroopQueue)
			num += q.Count * TroopBattleAttributeConfig.Dict[q.ItemID].Population;
		return num;
	}

	public int BarracksCapacity()
	{
		Building barracks = FindBuilding(BuildingControl.BARRACKS);
		// With no barracks shown the room is 0.
		return barracks != null ? barracks.BuildingControl.LevelInfo.Capacity : 0;
	}

	void FinishOneTroop(List<CntUserQueueInfo> queue)
	{
		CntUserQueueInfo cur = queue[0];
		// One unit per call: its population joins People, and an emptied entry leaves the queue
		// before the next countdown is set.
		cur.Count--;
		GameData.instance.People += TroopBattleAttributeConfig.Dict[cur.ItemID].Population;
		if (cur.Count == 0)
		{
			queue.RemoveAt(0);
			UIMain.instance.FinishOneCurraheeSoilder(cur.NeedTime);
		}
		mTroopLeft = queue.Count > 0 ? queue[0].NeedTime : 0;
		UIMain.instance.CurraheeTrainNumReflash(TroopQueuePopulation(), BarracksCapacity());
	}

	void FinishOneMagic(List<CntUserQueueInfo> queue)
	{
		CntUserQueueInfo cur = queue[0];
		cur.Count--;
		AddMagic(cur.ItemID, 1);
		if (cur.Count == 0)
		{
			queue.RemoveAt(0);
			UIMain.instance.FinishOneMagic(cur.NeedTime);
		}
		mMagicLeft = queue.Count > 0 ? queue[0].NeedTime : 0;
		UIMain.instance.PracticeNumReflash(GameData.instance.PredictMagics - GameData.instance.Magics, GameData.instance.Max_Magics);
		UIMain.instance.ReflashMagicStore();
	}

	// Brewed magics go to the store.
	void AddMagic(int magicItemID, int num)
	{
		GameData data = GameData.instance;
		CntUserMagicInfo magic;
		// The first magic of a kind creates a level-1 store entry.
		if (!data.BuildMagicInfoDict.TryGetValue(magicItemID, out magic))
		{
			magic = new CntUserMagicInfo();
			magic.MagicItemID = magicItemID;
			magic.Level = 1;
			data.BuildMagicInfoDict[magicItemID] = magic;
		}
		magic.Num += num;
		// Magics counts space, not units: 3 magics of space 2 add 6.
		data.Magics += num * MagicInfoConfig.BattleDict[magicItemID].Space;
	}

	// Finishes the whole training queue for the cash its time is worth.
	public void CurraheeUseCashAcc()
	{
		// When the cash is short, the queue stays as it was.
		if (!Pay(3, SceneMain.EC_TIME_NEED_CASH(TroopTimeLeft())))
			return;
		// People rises before Clear, since TroopQueuePopulation reads the queue.
		GameData.instance.People += TroopQueuePopulation();
		GameData.instance.TroopQueue.Clear();
		mTroopLeft = 0;
		UIMain.instance.FinishAllSoilderForUseCash();
		UIMain.instance.CurraheeTrainNumReflash(0, BarracksCapacity());
	}

	public void MagicUseCashAcc()
	{
		if (!Pay(3, SceneMain.EC_TIME_NEED_CASH(MagicTimeLeft())))
			return;
		// Every queued magic goes to the store before the queue is cleared.
		foreach (CntUserQueueInfo q in GameData.instance.MagicQueue)
			AddMagic(q.ItemID, q.Count);
		GameData.instance.MagicQueue.Clear();
		mMagicLeft = 0;
		UIMain.instance.FinishAllMagicForUseCash();
		UIMain.instance.PracticeNumReflash(0, GameData.instance.Max_Magics);
		UIMain.instance.ReflashMagicStore();
	}

	// Takes one magic of that kind off the brewing queue, from its last order.
	public void ReduceOneMagic(int magicItemID)
	{
		List<CntUserQueueInfo> queue = GameData.instance.MagicQueue;
		// The last order of that kind, so earlier orders and the unit in work are kept where
		// possible.
		int i = queue.FindLastIndex(q => q.ItemID == magicItemID);
		if (i < 0)
			return;
		queue[i].Count--;
		// Frees the space that magic had reserved.
		GameData.instance.PredictMagics -= MagicInfoConfig.BattleDict[magicItemID].Space;
		if (queue[i].Count == 0)
		{
			queue.RemoveAt(i);
			// Only removing the front entry resets the countdown, to the next entry's full time;
			// removing a later entry leaves the unit in work untouched.
			if (i == 0)
				mMagicLeft = queue.Count > 0 ? queue[0].NeedTime : 0;
		}
		UIMain.instance.ShowPracticeItems();
		UIMain.instance.PracticeNumReflash(GameData.instance.PredictMagics - GameData.instance.Magics, GameData.instance.Max_Magics);
	}
	#endregion

	#region Pass war
	/// <summary>
	/// Reads a map of Resources/Map: its buildings, its debris, its name and its beast.
	/// </summary>
	public void LoadMapData(string name, ref Dictionary<int, CntUserBuildInfo> builds, ref Dictionary<int, CntUserDebrisInfo> debris)
	{
		// The dictionaries are replaced rather than filled, and the beast is reset first, so a map
		// without a Beast row leaves an empty beast.
		builds = new Dictionary<int, CntUserBuildInfo>();
		debris = new Dictionary<int, CntUserDebrisInfo>();
		GameData.instance.TuituBeastInfo = new CntUserBeastInfo();
		TextAsset asset = (TextAsset)Resources.Load("Map/" + name);
		XmlDocument doc = new XmlDocument();
		// With no resolver, loading fetches nothing the map's XML refers to outside itself.
		doc.XmlResolver = null;
		doc.LoadXml(asset.text);
		// Rows are keyed by id, so a later row with the same id replaces an earlier one; other
		// element names are skipped.
		foreach (XmlElement row in doc.DocumentElement.ChildNodes)
		{
			if (row.Name == "Build")
			{
				CntUserBuildInfo build = ConfigReader.Row<CntUserBuildInfo>(row);
				builds[build.BuildID] = build;
			}
			else if (row.Name == "Debris")
			{
				CntUserDebrisInfo d = ConfigReader.Row<CntUserDebrisInfo>(row);
				debris[d.DebrisID] = d;
			}
			else if (row.Name == "Beast")
			{
				CntUserBeastInfo beast = ConfigReader.Row<CntUserBeastInfo>(row);
				beast.Icon = BeastConfig.BeastDescribeDict[beast.BeastItemID].Icon;
				GameData.instance.TuituBeastInfo = beast;
			}
		}
		GameData.instance.TuituStageName = doc.DocumentElement.GetAttribute("Name");
	}

	/// <summary>
	/// Behind the loading shade the base of GameData's pass war replaces the city and its stage
	/// info shows.
	/// </summary>
	public void GoToPassWarState()
	{
		mSelected = null;
		UIMain.instance.ExitPlayerActions();
		LoadingShadeScript.instance.isShowReturnHomeBtn = true;
		// EnterPassWar runs as the shade's callback, so the scene changes while hidden, and its
		// last step ends the shade.
		LoadingShadeScript.instance.StartLoadingShade(EnterPassWar);
	}

	void EnterPassWar()
	{
		GameData data = GameData.instance;
		// The city is replaced by the base; the queues keep running, since mQueuesRunning is left
		// set.
		ShowBuildings(data.TuituBuildInfos.Values, data.TuituDebrisInfos.Values);
		PassManager.instance.EnterPassWar();
		UIMain.instance.ShowTuituStageInfo();
		LoadingShadeScript.instance.EndLoadingShade();
	}
	#endregion
}
