using System.Collections.Generic;
using dataprotocol;

/// <summary>
/// The rules of one building (or one piece of debris): the actions it offers and what they cost.
/// </summary>
public class BuildingControl
{
	public const int CASTLE = 1;
	public const int GOLD_MINE = 2;
	public const int CRYSTAL_MINE = 3;
	public const int GOLD_STORE = 4;
	public const int CRYSTAL_STORE = 5;
	public const int BARRACKS = 6;
	public const int MAGIC_FACTORY = 7;
	public const int CRYSTAL_TOWER = 8;

	// Exactly one of the two is set.
	public CntUserBuildInfo BuildInfo;
	public CntUserDebrisInfo DebrisInfo;

	public int NameID
	{
		get { return BuildInfo != null ? BuildingConfig.BuildingDict[BuildInfo.BuildItemID].NameID : BuildingConfig.DebrisDict[DebrisInfo.DebrisItemID].NameID; }
	}

	public int Size
	{
		get { return BuildInfo != null ? BuildingConfig.BuildingDict[BuildInfo.BuildItemID].Size : BuildingConfig.DebrisDict[DebrisInfo.DebrisItemID].Size; }
	}

	public int PosX
	{
		get { return BuildInfo != null ? BuildInfo.PosX : DebrisInfo.PosX; }
	}

	public int PosY
	{
		get { return BuildInfo != null ? BuildInfo.PosY : DebrisInfo.PosY; }
	}

	public BuildingLevelInfo LevelInfo
	{
		get { return BuildingLevelConfig.GetInfo(BuildInfo.BuildItemID, BuildInfo.Level); }
	}

	/// <summary>
	/// Debris can only be removed. A building can be upgraded while a next level exists and sold
	/// for half its level's cost (the castle cannot be sold); mines collect, the barracks and the
	/// magic building finish their queue with cash, the crystal tower changes mode and reloads.
	/// </summary>
	public List<PlayerActionInfo> GetActions()
	{
		List<PlayerActionInfo> list = new List<PlayerActionInfo>();
		if (DebrisInfo != null)
		{
			DebrisItemInfo debris = BuildingConfig.DebrisDict[DebrisInfo.DebrisItemID];
			list.Add(new PlayerActionInfo(PlayerAction.Remove, debris.RemoveType, debris.RemoveNum));
			return list;
		}
		BuildingLevelInfo next = BuildingLevelConfig.GetInfo(BuildInfo.BuildItemID, BuildInfo.Level + 1);
		if (next != null)
			list.Add(new PlayerActionInfo(PlayerAction.Upgrade, next.CostType, next.CostNum));
		switch (BuildInfo.BuildItemID)
		{
			case GOLD_MINE:
				list.Add(new PlayerActionInfo(PlayerAction.CollectGold, 1, BuildInfo.Gold));
				break;
			case CRYSTAL_MINE:
				list.Add(new PlayerActionInfo(PlayerAction.CollectCrystal, 2, BuildInfo.Crystal));
				break;
			case BARRACKS:
				if (GameData.instance.TroopQueue.Count > 0)
					list.Add(new PlayerActionInfo(PlayerAction.FinishNow, 3, SceneMain.EC_TIME_NEED_CASH(BuildingManager.instance.TroopTimeLeft())));
				break;
			case MAGIC_FACTORY:
				if (GameData.instance.MagicQueue.Count > 0)
					list.Add(new PlayerActionInfo(PlayerAction.FinishNow, 3, SceneMain.EC_TIME_NEED_CASH(BuildingManager.instance.MagicTimeLeft())));
				break;
			case CRYSTAL_TOWER:
				// The tower shows the mode that the button switches to.
				list.Add(new PlayerActionInfo(PlayerAction.ChangeType, 0, (int)(BuildInfo.State == 0 ? EPlayerActionChangeType.Down : EPlayerActionChangeType.Up)));
				list.Add(new PlayerActionInfo(PlayerAction.Resupply, 2, LevelInfo.Capacity - BuildInfo.Crystal));
				break;
		}
		if (BuildInfo.BuildItemID != CASTLE)
			list.Add(new PlayerActionInfo(PlayerAction.Sell, LevelInfo.CostType, LevelInfo.CostNum / 2));
		return list;
	}
}
