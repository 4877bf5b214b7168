/*
 * Keeps GameData.MailList and FightReportList in step with the server over the shared Netbase
 * connection. The request methods only send; the lists change in the On_ replies. A page of mail
 * replaces the list, a pushed mail goes to its front, a deletion removes by ID, and a clean
 * empties it. Fight reports replace their list and are passed to UIMain to build rows. Every
 * failure reply is logged and handed to NetControl.
 */
using UnityEngine;
using protocol;
using dataprotocol;

/// <summary>
/// Mail and fight report replies and requests.
/// </summary>
public class NetMail : protocol.MailProto.ClientRequest.IReceiveRequest
{
	private static NetMail sInstance = null;

	private Netbase netbase = null;

	private NetMail()
	{
		netbase = NetControl.netbase;
	}

	static public NetMail instance
	{
		get
		{
			if (sInstance == null)
			{
				sInstance = new NetMail();
			}
			return sInstance;
		}
	}

#region
	public void On_BS2C_GetMyMailListOK(int pageno, PtCntUserMailList maillist, int sessionID)
	{
		Debug.Log("On_BS2C_GetMyMailListOK " + maillist.Items.Count);
		// Each page received replaces the whole list, so the list holds only the latest page.
		GameData.instance.MailList = maillist.Items;
		UIMain.instance.GetMailsComplete();
	}

	public void On_BS2C_GetMyMailListFail(PtKeyValueInfo errinfo, int pageno, int sessionID)
	{
		Debug.Log("On_BS2C_GetMyMailListFail " + errinfo.Value);
		NetControl.instance.DataExceptionForReStart();
	}

	public void On_BS2C_HasReceiveOneMail(CntUserMailInfo mail, int sessionID)
	{
		// Inserting at index 0 keeps the newest mail first. MailList must already be set, or this
		// throws.
		GameData.instance.MailList.Insert(0, mail);
		UIMain.instance.OnRecieveMail();
	}

	public void On_BS2C_DelMailOK(int mailid, int sessionID)
	{
		// RemoveAll drops every mail with that ID, including duplicates, and an unknown ID changes
		// nothing.
		GameData.instance.MailList.RemoveAll(m => m.MailID == mailid);
	}

	public void On_BS2C_DelMailFail(PtKeyValueInfo errinfo, int mailid, int sessionID)
	{
		Debug.Log("On_BS2C_DelMailFail " + errinfo.Value);
		NetControl.instance.DataExceptionForReStart();
	}

	public void On_BS2C_CleanMailOK(int sessionID)
	{
		GameData.instance.MailList.Clear();
	}

	public void On_BS2C_CleanMailFail(PtKeyValueInfo errinfo, int sessionID)
	{
		Debug.Log("On_BS2C_CleanMailFail " + errinfo.Value);
		NetControl.instance.DataExceptionForReStart();
	}

	public void On_BS2C_GetMyFightReportListOK(PtCntUserFightReportList reportlist, int sessionID)
	{
		Debug.Log("On_BS2C_GetMyFightReportListOK " + reportlist.Items.Count);
		GameData.instance.FightReportList = reportlist.Items;
		// The same list object is stored in GameData and handed to UIMain.
		UIMain.instance.AddReports(reportlist.Items);
	}

	public void On_BS2C_GetMyFightReportListFail(PtKeyValueInfo errinfo, int sessionID)
	{
		Debug.Log("On_BS2C_GetMyFightReportListFail " + errinfo.Value);
		NetControl.instance.DataExceptionForReStart();
	}
#endregion

#region
	public void GetMyMailList(int pageno)
	{
		netbase.SendMsg( netbase.m_asSid, protocol.MailProto.ClientCallback.SendCallback.C2BS_GetMyMailList(pageno) );
	}

	public void ReadMail(int mailid)
	{
		// Reading changes nothing in MailList on this side.
		netbase.SendMsg( netbase.m_asSid, protocol.MailProto.ClientCallback.SendCallback.C2BS_ReadMail(mailid) );
	}

	/// <summary>
	/// The local list changes only when On_BS2C_DelMailOK arrives, not when this request is sent.
	/// </summary>
	public void DelMail(int mailid)
	{
		netbase.SendMsg( netbase.m_asSid, protocol.MailProto.ClientCallback.SendCallback.C2BS_DelMail(mailid) );
	}

	public void CleanMail()
	{
		netbase.SendMsg( netbase.m_asSid, protocol.MailProto.ClientCallback.SendCallback.C2BS_CleanMail() );
	}

	public void GetMyFightReportList()
	{
		netbase.SendMsg( netbase.m_asSid, protocol.MailProto.ClientCallback.SendCallback.C2BS_GetMyFightReportList() );
	}
#endregion
}
