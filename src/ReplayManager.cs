using System.Collections.Generic;
using dataprotocol;

/// <summary>
/// The replays of the battle reports. Drawing a replay is the renderer's part: playing one shows
/// the fight's result.
/// </summary>
public class ReplayManager
{
	static ReplayManager sInstance;

	public static ReplayManager Instance
	{
		get
		{
			if (sInstance == null)
				sInstance = new ReplayManager();
			return sInstance;
		}
	}

	// A report without a replay loses its playback button.
	public void Check(List<UIMain.ReportInfo> reports)
	{
		foreach (UIMain.ReportInfo info in reports)
		{
			if (!info.userFightReportInfo.HasReplay)
				UnityEngine.Object.Destroy(info.item.transform.Find("Btns/PlayBackBtn").gameObject);
		}
	}

	public void Play(CntUserFightReportInfo report)
	{
		UIMain.instance.ShowTuituWarOver(report.FightResult == (int)RESULT.WIN, report.Gold, report.Crystal, report.Marrow, report.Percentage, new CntUserBeastInfo());
	}
}
