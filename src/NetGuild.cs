/*
 * Asks about and takes the guild spoint award over the shared Netbase connection.
 * QuyTakeSpointAward asks whether the award can be taken. Its reply passes the amounts and spoint
 * ID to DailyRewardManager and sets CanGetGuildReward. TakeSpointAward claims the award, and its
 * reply adds the amounts to the player's resources and tells DailyRewardManager. Each failure
 * reply is logged and handed to NetControl.
 */
using UnityEngine;
using protocol;

/// <summary>
/// Guild spoint award replies and requests.
/// </summary>
public class NetGuild : protocol.GuildProto.ClientRequest.IReceiveRequest
{
	private static NetGuild sInstance = null;

	private Netbase netbase = null;

	private NetGuild()
	{
		// The connection is taken from NetControl.netbase at the first access to instance, not at
		// each call.
		netbase = NetControl.netbase;
	}

	static public NetGuild instance
	{
		get
		{
			if (sInstance == null)
			{
				sInstance = new NetGuild();
			}
			return sInstance;
		}
	}

#region
	public void On_RS2C_QuyTakeSpointAwardOK(int guildID, byte canTake, int spointID, int awardRes, int awardCash, int sessionID)
	{
		Debug.Log("On_RS2C_QuyTakeSpointAwardOK " + canTake);
		DailyRewardManager.Instance.SetGuildRaward(awardRes, awardCash, spointID);
		// Only a canTake of exactly 1 counts as takeable; 0 or any other byte does not.
		DailyRewardManager.Instance.CanGetGuildReward = canTake == 1;
	}

	public void On_RS2C_QuyTakeSpointAwardFail(PtKeyValueInfo errinfo, int guildID, int sessionID)
	{
		Debug.Log("On_RS2C_QuyTakeSpointAwardFail " + errinfo.Value);
		NetControl.instance.DataExceptionForReStart();
	}

	// The award is gold and crystal of awardRes each, and awardCash.
	public void On_RS2C_TakeSpointAwardOK(int guildID, int awardRes, int awardCash, int sessionID)
	{
		Debug.Log("On_RS2C_TakeSpointAwardOK");
		// SceneMain clips each addition at its storage cap. For example, awardRes 500 with 9,800
		// of 10,000 gold adds only 200 gold.
		SceneMain.instance.AddPlayerGold(awardRes);
		SceneMain.instance.AddPlayerCrystal(awardRes);
		// Cash has no cap, and the reason is written to the log.
		SceneMain.instance.AddPlayerCashWithReason(awardCash, "guild spoint award");
		DailyRewardManager.Instance.GetGuildRewardOK();
	}

	public void On_RS2C_TakeSpointAwardFail(PtKeyValueInfo errinfo, int guildID, int sessionID)
	{
		Debug.Log("On_RS2C_TakeSpointAwardFail " + errinfo.Value);
		NetControl.instance.DataExceptionForReStart();
	}
#endregion

#region
	public void QuyTakeSpointAward(int guildID)
	{
		netbase.SendMsg( netbase.m_asSid, protocol.GuildProto.ClientCallback.SendCallback.C2RS_QuyTakeSpointAward(guildID) );
	}

	public void TakeSpointAward(int guildID)
	{
		netbase.SendMsg( netbase.m_asSid, protocol.GuildProto.ClientCallback.SendCallback.C2RS_TakeSpointAward(guildID) );
	}
#endregion
}
