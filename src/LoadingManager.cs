using protocol;

/// <summary>
/// The loading after a login: asks for the player's lists; the task list ends it.
/// </summary>
public class LoadingManager
{
	static LoadingManager sInstance;

	public static LoadingManager instance
	{
		get
		{
			if (sInstance == null)
				sInstance = new LoadingManager();
			return sInstance;
		}
	}

	bool mLoading;

	public void StartLoading()
	{
		mLoading = true;
		NetTask.instance.GetTaskList(0);
		NetMall.instance.QueryVipRescAward();
		NetMall.instance.GetActivityList((byte)EnumActivityType.EAT_DayPresent4Charge);
		if (GameData.instance.GuildID != 0)
			NetGuild.instance.QuyTakeSpointAward(GameData.instance.GuildID);
		NetMail.instance.GetMyMailList(1);
		NetMail.instance.GetMyFightReportList();
	}

	public void Receive_TaskInfo()
	{
		if (!mLoading)
			return;
		mLoading = false;
		UIMain.instance.LoginLoadingOver();
	}
}
