/*
 * Counts the finished tasks whose award is not yet taken, reading GameData.TaskList on each
 * access; nothing is cached.
 */
using protocol;

public class TaskManager
{
	static TaskManager sInstance;

	public static TaskManager instance
	{
		get
		{
			if (sInstance == null)
				sInstance = new TaskManager();
			return sInstance;
		}
	}

	// Finished tasks whose award is not taken yet.
	public int TaskFinishNum
	{
		get
		{
			int num = 0;
			foreach (PtCntUserTaskInfo task in GameData.instance.TaskList)
			{
				if (task.IsFinished == 1 && task.IsTaked == 0)
					num++;
			}
			return num;
		}
	}
}
