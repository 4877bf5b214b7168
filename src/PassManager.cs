using dataprotocol;

/// <summary>
/// The pass war's states. The battle itself is the engine's part: it reports through FightStart
/// and FightReport what the fight does.
/// </summary>
public class PassManager
{
	public enum PASS_STATE
	{
		PS_None,
		PS_Wait,
		PS_Fight,
		PS_Over
	}

	static PassManager sInstance;

	public static PassManager instance
	{
		get
		{
			if (sInstance == null)
				sInstance = new PassManager();
			return sInstance;
		}
	}

	public PASS_STATE PassState = PASS_STATE.PS_None;
	byte mProportion;
	int mGold;
	int mCrystal;
	int mMarrow;

	// The base is shown and waits for the fight.
	public void EnterPassWar()
	{
		PassState = PASS_STATE.PS_Wait;
		mProportion = 0;
		mGold = 0;
		mCrystal = 0;
		mMarrow = 0;
	}

	public void FightStart()
	{
		if (PassState != PASS_STATE.PS_Wait)
			return;
		PassState = PASS_STATE.PS_Fight;
		UIMain.instance.StartTuituFight();
	}

	// The share of the base destroyed so far (0 to 100) and the loot taken.
	public void FightReport(byte proportion, int gold, int crystal, int marrow)
	{
		if (PassState != PASS_STATE.PS_Fight)
			return;
		mProportion = proportion;
		mGold = gold;
		mCrystal = crystal;
		mMarrow = marrow;
		UIMain.instance.ReflashPassWarProportion(proportion);
	}

	/// <summary>
	/// During a fight this ends it: half the base destroyed wins, and a win takes the base's beast.
	/// Otherwise the war is left and the player's city comes back.
	/// </summary>
	public void BtnOverTheWar()
	{
		if (PassState == PASS_STATE.PS_Fight)
		{
			PassState = PASS_STATE.PS_Over;
			bool win = mProportion >= 50;
			SceneMain.instance.AddPlayerGold(mGold);
			SceneMain.instance.AddPlayerCrystal(mCrystal);
			SceneMain.instance.AddPlayerMarrow(mMarrow);
			UIMain.instance.ShowTuituWarOver(win, mGold, mCrystal, mMarrow, mProportion, win ? GameData.instance.TuituBeastInfo : new CntUserBeastInfo());
		}
		else
		{
			PassState = PASS_STATE.PS_None;
			BuildingManager.instance.ReturnToCity();
			UIMain.instance.LeaveTuituWar();
		}
	}
}
