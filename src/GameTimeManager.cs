using System;

/// <summary>
/// The game's clock: this machine's time moved to the server's time from the login.
/// </summary>
public class GameTimeManager
{
	static GameTimeManager sInstance;

	public static GameTimeManager instance
	{
		get
		{
			if (sInstance == null)
				sInstance = new GameTimeManager();
			return sInstance;
		}
	}

	TimeSpan mOffset = TimeSpan.Zero;

	public DateTime Local_Time
	{
		get { return DateTime.Now + mOffset; }
	}

	public void SetServerTime(DateTime serverTime)
	{
		mOffset = serverTime == DateTime.MinValue ? TimeSpan.Zero : serverTime - DateTime.Now;
	}
}
