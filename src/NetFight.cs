/*
 * Handles a strike back's fight request. FightRequest sends the enemy's user ID through the shared
 * Netbase connection, and the server answers through one of the two On_ callbacks. On success, the
 * returned base's buildings and debris are keyed by ID and stored in GameData with its name and
 * beast, and BuildingManager then enters the pass war. On failure, the error is logged and
 * NetControl handles it.
 */
using System.Collections.Generic;
using UnityEngine;
using protocol;
using dataprotocol;

/// <summary>
/// The strike back's fight request: the enemy's base comes back and the pass war starts on it.
/// </summary>
public class NetFight : protocol.FightProto.ClientRequest.IReceiveRequest
{
	private static NetFight sInstance = null;

	private Netbase netbase = null;

	private NetFight()
	{
		// netbase is read from NetControl.netbase once, when the instance is first made.
		netbase = NetControl.netbase;
	}

	static public NetFight instance
	{
		get
		{
			if (sInstance == null)
			{
				sInstance = new NetFight();
			}
			return sInstance;
		}
	}

	public void On_LS2C_FightRequestOK(PtFightBaseInfo fightbase, int sessionID)
	{
		Debug.Log("On_LS2C_FightRequestOK " + fightbase.UserID);
		Dictionary<int, CntUserBuildInfo> builds = new Dictionary<int, CntUserBuildInfo>();
		// Keyed by ID, so a later entry with the same BuildID replaces the earlier one.
		foreach (CntUserBuildInfo build in fightbase.Builds)
			builds[build.BuildID] = build;
		Dictionary<int, CntUserDebrisInfo> debris = new Dictionary<int, CntUserDebrisInfo>();
		foreach (CntUserDebrisInfo d in fightbase.Debris)
			debris[d.DebrisID] = d;
		GameData.instance.TuituStageName = fightbase.RoleName;
		// A missing beast is stored as an empty CntUserBeastInfo, never null.
		GameData.instance.TuituBeastInfo = fightbase.Beast ?? new CntUserBeastInfo();
		GameData.instance.Receive_TuituInfo(builds, debris);
		BuildingManager.instance.GoToPassWarState();
	}

	public void On_LS2C_FightRequestFail(PtKeyValueInfo errinfo, int enemyUserID, int sessionID)
	{
		Debug.Log("On_LS2C_FightRequestFail " + errinfo.Value);
		NetControl.instance.DataExceptionForReStart();
	}

	public void FightRequest(int enemyUserID)
	{
		netbase.SendMsg( netbase.m_asSid, protocol.FightProto.ClientCallback.SendCallback.C2LS_FightRequest(enemyUserID) );
	}
}
