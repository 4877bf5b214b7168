using System;
using UnityEngine;
using protocol;

/// <summary>
/// The main scene's link to the game server: it connects, and hands each received message, on the
/// main thread, to the protos' decoders.
/// </summary>
public class NetControl : MonoBehaviour
{
	public static Netbase netbase = new Netbase();

	static NetControl sInstance;

	public static NetControl instance
	{
		get
		{
			if (sInstance == null)
				sInstance = GameObject.Find("NetControl").GetComponent<NetControl>();
			return sInstance;
		}
	}

	void Awake()
	{
		sInstance = this;
	}

	// False when the server cannot be reached.
	public bool Connect()
	{
		try
		{
			netbase.Connect(GameDefine.SERVER_HOST, GameDefine.SERVER_PORT);
			return true;
		}
		catch (Exception e)
		{
			Debug.LogError("Connect " + GameDefine.SERVER_HOST + ":" + GameDefine.SERVER_PORT + " " + e.Message);
			return false;
		}
	}

	void Update()
	{
		byte[] msg;
		while (netbase.TryReceive(out msg))
			Dispatch(new ProtoReader(msg), netbase.m_asSid);
	}

	static void Dispatch(ProtoReader m, int sid)
	{
		if (!BehaviorProto.ClientRequest.Decode(m, NetBehavior.instance, sid)
			&& !TaskProto.ClientRequest.Decode(m, NetTask.instance, sid)
			&& !RankProto.ClientRequest.Decode(m, NetRank.instance, sid)
			&& !MallProto.ClientRequest.Decode(m, NetMall.instance, sid)
			&& !MailProto.ClientRequest.Decode(m, NetMail.instance, sid)
			&& !GuildProto.ClientRequest.Decode(m, NetGuild.instance, sid)
			&& !FightProto.ClientRequest.Decode(m, NetFight.instance, sid))
			Debug.LogWarning("Unknown message " + m.Id);
	}

	/// <summary>
	/// The client's data no longer matches the server's: the connection closes, the loaded data is
	/// dropped and the player is back on the login panel.
	/// </summary>
	public void DataExceptionForReStart()
	{
		netbase.Close();
		GameData.instance.ClearUserData();
		LoadingShadeScript.instance.ResumeForReLogin();
		UIMain.instance.BackToLogin();
	}
}
