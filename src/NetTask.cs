/*
 * Client side of the task protocol: one lazily created object that sends task and new-guide
 * requests on netbase.m_asSid and handles the replies. A successful task list is stored in
 * GameData and then reported to LoadingManager.Receive_TaskInfo. Failures to get the task list,
 * take a task award or receive new-guide troops call NetControl.instance.DataExceptionForReStart.
 * The other handlers only log or do nothing.
 */
using protocol;
using UnityEngine;

public class NetTask : protocol.TaskProto.ClientRequest.IReceiveRequest
{
	
	private static NetTask sInstance = null;

	private Netbase netbase = null;
	
	private NetTask() 
	{
		
		netbase = NetControl.netbase;
		
	}
	
	static public NetTask instance 
	{
		get 
		{
			if(sInstance == null)
			{
				sInstance = new NetTask();
			}
			return sInstance;
		}	
	}

#region	
	public void On_LS2C_HasOneTaskFinished(PtCntUserTaskInfo usertask, int sessionID)
	{
		
	}

	public void On_LS2C_HasOneTaskAppear(PtCntUserTaskInfo usertask, int sessionID)
	{
		
	}

	public void On_LS2C_GetTaskListFail(PtKeyValueInfo errinfo, byte tasktype, int sessionID)
	{			
		Debug.Log("On_LS2C_GetTaskListFail");
		NetControl.instance.DataExceptionForReStart();
	}

	/// <summary>
	/// GameData is filled before LoadingManager is told, so Receive_TaskInfo runs with the new list
	/// in place. tasktype is not checked.
	/// </summary>
	public void On_LS2C_GetTaskListOK(byte tasktype, PtCntUserTaskList taskList, int sessionID)
	{		
		Debug.Log("On_LS2C_GetTaskListOK");
		GameData.instance.Receive_MyPtCntUserTaskInfo(ref taskList);
		LoadingManager.instance.Receive_TaskInfo();
	}

	public void On_LS2C_DirectFinishTaskFail(PtKeyValueInfo errinfo, int taskid, int sessionID)
	{
		
	}

	public void On_LS2C_DirectFinishTaskOK(int taskid, int sessionID)
	{
		
	}

	public void On_LS2C_TakeTaskAwardFail(PtKeyValueInfo errinfo, int taskid, int sessionID)
	{
		// ErrorInfoConfig.GetError turns errinfo.Value into the logged text before the restart
		// path runs.
		Debug.Log("On_LS2C_TakeTaskAwardFail="+ErrorInfoConfig.GetError(errinfo.Value));
		NetControl.instance.DataExceptionForReStart();
	}

	public void On_LS2C_TakeTaskAwardOK(int taskid, int sessionID)
	{		
		Debug.Log("On_LS2C_TakeTaskAwardOK");
	}

	public void On_LS2C_RecNewGuidePosFail(PtKeyValueInfo errinfo, short newGuidePos, int sessionID)
	{	
	}

	public void On_LS2C_RecNewGuidePosOK(short newGuidePos, int sessionID)
	{
	}

	/// <summary>
	/// Like the task list and award failures, a failed troop grant logs and then calls
	/// DataExceptionForReStart.
	/// </summary>
	public void On_LS2C_PresentTroop4NewGuideFail(PtKeyValueInfo errinfo, int troopItemID, int presentNum, int sessionID)
	{
		
		Debug.Log("On_LS2C_PresentTroop4NewGuideFail  "+errinfo.Value);
		NetControl.instance.DataExceptionForReStart();
	}

	public void On_LS2C_PresentTroop4NewGuideOK(int troopItemID, int presentNum, int currNum, int sessionID)
	{
		
		Debug.Log("On_LS2C_PresentTroop4NewGuideOK");	
	}



#endregion
	
#region		
	public void GetTaskList(byte tasktype)
	{
		Debug.Log("GetTaskList");
		byte[] data = protocol.TaskProto.ClientCallback.SendCallback.C2LS_GetTaskList(tasktype);
		if(netbase==null)
		{
			Debug.LogError("netbase==null");
		}
		netbase.SendMsg( netbase.m_asSid, data );
	}
#endregion
	
#region		
	public void CheckTaskFinishable()
	{
		byte[] data = protocol.TaskProto.ClientCallback.SendCallback.C2LS_CheckTaskFinishable();
		netbase.SendMsg( netbase.m_asSid, data );
	}
#endregion
	
#region		
	public void TakeTaskAward(int taskid)
	{
		byte[] data = protocol.TaskProto.ClientCallback.SendCallback.C2LS_TakeTaskAward(taskid);
		netbase.SendMsg( netbase.m_asSid, data );
	}
#endregion
	
#region		
	public void RecNewGuidePos(short newGuidePos)
	{
		byte[] data = protocol.TaskProto.ClientCallback.SendCallback.C2LS_RecNewGuidePos(newGuidePos);
		netbase.SendMsg( netbase.m_asSid, data );
	}
#endregion
	
#region		
	/// <summary>
	/// Logs the troop item and count, then sends them unchanged. The OK handler above only logs the
	/// result.
	/// </summary>
	public void PresentTroop4NewGuide(int troopItemID, int presentNum)
	{
		
		Debug.Log("PresentTroop4NewGuide "+troopItemID+"  "+presentNum);
		byte[] data = protocol.TaskProto.ClientCallback.SendCallback.C2LS_PresentTroop4NewGuide(troopItemID, presentNum);
		netbase.SendMsg( netbase.m_asSid, data );
	}
#endregion

}
