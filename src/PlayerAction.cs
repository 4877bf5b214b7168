// The actions a selected building offers, in the order of UIReference.PlayerActionList.
public enum PlayerAction
{
	Upgrade,
	FinishNow,
	CollectGold,
	CollectCrystal,
	Remove,
	Sell,
	ChangeType,
	Resupply
}

public enum EPlayerActionChangeType
{
	Up,
	Down
}

/// <summary>
/// One action as shown: its cost or yield (source_type 1 gold, 2 crystal, 3 cash) and amount.
/// </summary>
public class PlayerActionInfo
{
	public PlayerAction action;
	public int source_type;
	public int source_num;

	public PlayerActionInfo(PlayerAction action, int source_type, int source_num)
	{
		this.action = action;
		this.source_type = source_type;
		this.source_num = source_num;
	}
}
