/*
 * Client side of the rank protocol: one lazily created object that sends rank requests on
 * netbase.m_asSid and handles the rank server's replies. Ranking pages are fetched as a chain. The
 * reply for page 1 requests pages 2 to n, and for the honor ranking the reply for page n requests
 * the player's neighbours with radius 2. The neighbour reply appends entries around the player's
 * rank to GameData.instance.rankList and then calls UIMain.ReceiveRankInfo. Guild honor pages go
 * to GameData and to UIMain together with their page numbers.
 */
using System;
using System.Linq;
using protocol;
using dataprotocol;


public class NetRank : protocol.RankProto.ClientRequest.IReceiveRequest
{
	
	private static NetRank ms_NetRank = null;
	private Netbase netbase = null;
	
	
	private NetRank() 
	{
		
		netbase = NetControl.netbase;
	}
	
	static public NetRank instance 
	{
		get 
		{
			if(ms_NetRank == null)
			{
				ms_NetRank = new NetRank();
			}
			return ms_NetRank;
		}	
	}

	#region	
	public void On_RS2C_GetUserRankOK(EnumUserRankType ranktype, int pageno, int pagetotal, PtUserRankList ranklist, int sessionID)
	{
		UnityEngine.Debug.Log("On_RS2C_GetUserRankOK"+pageno+"  "+pagetotal+"  "+ranklist.Count);
		// Caps the page count at RankTotalCount/RankPerPageCount. For example, if RankTotalCount
		// is 100 and the server reports 15 pages, only pages 1 to 10 are used.
		int n=UnityEngine.Mathf.Min(GameDefine.RankTotalCount/GameDefine.RankPerPageCount,pagetotal);
		switch(ranktype)
		{
		case EnumUserRankType.EURT_Unknown:
			break;
		case EnumUserRankType.EURT_Honor:
			GameData.instance.Receive_RankInfo(ranklist);
			// The check is keyed on the page number, not on how many pages have arrived. The
			// neighbour request therefore goes out as soon as page n arrives, even if earlier
			// pages have not yet come back.
			if(pageno==n)
				GetMyPeripheryUserRankNo(EnumUserRankType.EURT_Honor,2);
			break;
		case EnumUserRankType.EURT_UserLevel:
			break;
		case EnumUserRankType.EURT_GuildHonor:
			GameData.instance.Receive_GuildRankInfo(ranklist);
			UIMain.instance.ReceiveGuildRankInfo(pageno, pagetotal);
			break;
		default:
			break;
		}
		// Only the page 1 reply fans out, so later pages never request again. With n of 10 this
		// sends 9 requests, for pages 2 to 10. This happens for every rank type, including guild
		// honor.
		if(pageno==1)
		{
			for(int i=2;i<=n;i++)
				GetUserRank(ranktype, i);
		}
		
	}

	public void On_RS2C_GetUserRankFail(PtKeyValueInfo errinfo, EnumUserRankType ranktype, int pageno, int sessionID)
	{
		
		UnityEngine.Debug.Log("On_RS2C_GetUserRankFail"+errinfo.Value);
	}

	public void On_RS2C_GetMyUserRankNoOK(EnumUserRankType ranktype, int myRankNo, PtUserRankInfo myRank, int sessionID)
	{
		switch(ranktype)
		{
			
		case EnumUserRankType.EURT_Unknown:
			break;
		case EnumUserRankType.EURT_Honor:
			break;
		case EnumUserRankType.EURT_UserLevel:
			break;
		case EnumUserRankType.EURT_GuildHonor:
			break;
		default:
			break;
		}
	}
	

	public void On_RS2C_GetMyUserRankNoFail(PtKeyValueInfo errinfo, EnumUserRankType ranktype, int sessionID)
	{
		
	}

	/// <summary>
	/// Only EURT_Honor acts. Entries are appended only when myRankNo is between 101 and 10000.
	/// Otherwise nothing is added, but ReceiveRankInfo is still called.
	/// </summary>
	public void On_RS2C_GetMyPeripheryUserRankNoOK(EnumUserRankType ranktype, byte radius, int myRankNo, PtUserRankInfo myRank, PtUserRankList myFrontRankList, PtUserRankList myBehindRankList, int sessionID)
	{
		switch(ranktype)
		{	
		case EnumUserRankType.EURT_Unknown:
			break;
		case EnumUserRankType.EURT_Honor:
			if(myRankNo<=10000&&myRankNo>100)
			{
				// Rank 101 appends the player, then the whole behind list. Rank 102 appends only
				// myFrontRankList[1], then the player, then the behind list. Any other rank
				// appends the whole front list and the player, followed by a part of the behind
				// list that depends on the rank.
				if(myRankNo==101)
				{
					GameData.instance.rankList.Add(DataConvert.PtCntUserRankInfo2C(myRank));
					GameData.instance.Receive_RankInfo(myBehindRankList);
				}else if(myRankNo==102)
				{
					GameData.instance.rankList.Add(DataConvert.PtCntUserRankInfo2C(myFrontRankList[1]));
					GameData.instance.rankList.Add(DataConvert.PtCntUserRankInfo2C(myRank));
					GameData.instance.Receive_RankInfo(myBehindRankList);
				}else
				{
					GameData.instance.Receive_RankInfo(myFrontRankList);
					GameData.instance.rankList.Add(DataConvert.PtCntUserRankInfo2C(myRank));
					
					// At 9999 only myBehindRankList[0] follows the player, at 10000 nothing
					// follows, and below 9999 the whole behind list is added.
					if(myRankNo==9999)
					{
						GameData.instance.rankList.Add(DataConvert.PtCntUserRankInfo2C(myBehindRankList[0]));
					}else if(myRankNo==10000)
					{
						
					}else
					{
						GameData.instance.Receive_RankInfo(myBehindRankList);
					}
					
				}
			}
			
			UIMain.instance.ReceiveRankInfo();
			break;
		case EnumUserRankType.EURT_UserLevel:
			break;
		case EnumUserRankType.EURT_GuildHonor:
			break;
		default:
			break;
		}
	}

	public void On_RS2C_GetMyPeripheryUserRankNoFail(PtKeyValueInfo errinfo, EnumUserRankType ranktype, byte radius, int sessionID)
	{
		UnityEngine.Debug.Log("On_RS2C_GetMyPeripheryUserRankNoFail");
	}

	public void On_RS2C_GetGameRankOK(EnumUserRankType ranktype, PtUserRankList topranklist, PtUserRankList nearranklist, int sessionID)
	{
		UnityEngine.Debug.Log("On_RS2C_GetGameRankOK");
	}

	public void On_RS2C_GetGameRankFail(PtKeyValueInfo errinfo, EnumUserRankType ranktype, int sessionID)
	{
		UnityEngine.Debug.Log("On_RS2C_GetGameRankFail");
	}
	#endregion
	
	#region		
	public void GetUserRank(EnumUserRankType ranktype, int pageno)
	{
		byte[] data = protocol.RankProto.ClientCallback.SendCallback.C2RS_GetUserRank(ranktype, pageno);
		netbase.SendMsg( netbase.m_asSid, data );
	}
	#endregion
	
	#region		
	public void GetMyUserRankNo(EnumUserRankType ranktype)
	{
		byte[] data = protocol.RankProto.ClientCallback.SendCallback.C2RS_GetMyUserRankNo(ranktype);
		netbase.SendMsg( netbase.m_asSid, data );
	}
	#endregion
	
	#region		
	public void GetGameRank(EnumUserRankType ranktype)
	{
		byte[] data = protocol.RankProto.ClientCallback.SendCallback.C2RS_GetGameRank(ranktype);
		netbase.SendMsg( netbase.m_asSid, data );
	}
	#endregion
	
	#region		
	public void GetMyPeripheryUserRankNo(EnumUserRankType ranktype, byte radius)
	{
		byte[] data = protocol.RankProto.ClientCallback.SendCallback.C2RS_GetMyPeripheryUserRankNo(ranktype, radius);
		netbase.SendMsg( netbase.m_asSid, data );
	}
	#endregion
	
}
