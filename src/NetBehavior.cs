/*
 * NetControl's dispatch calls the On_* methods with server replies. A successful login passes the
 * user info to GameData and starts LoadingManager. A failed login shows the ErrorInfoConfig text.
 * Requests are encoded by SendCallback and sent on netbase's m_asSid session.
 */
using UnityEngine;
using protocol;

/// <summary>
/// Login and account replies and requests.
/// </summary>
public class NetBehavior : protocol.BehaviorProto.ClientRequest.IReceiveRequest
{
	private static NetBehavior sInstance = null;

	private Netbase netbase = null;

	private NetBehavior()
	{
		// Captures the static NetControl.netbase once, when the singleton is first used.
		netbase = NetControl.netbase;
	}

	static public NetBehavior instance
	{
		get
		{
			if (sInstance == null)
			{
				sInstance = new NetBehavior();
			}
			return sInstance;
		}
	}

#region
	// An email login is kept for the next start.
	public void On_AS2C_UserLoginOK(PtCntUserInfo userinfo, int sessionID)
	{
		Debug.Log("On_AS2C_UserLoginOK");
		// A non-empty saved Account makes GameLoginForStart take the email path with these values.
		PlayerPrefs.SetString("Account", GameData.instance.Account);
		PlayerPrefs.SetString("PassWord", GameData.instance.PassWord);
		LoginOK(userinfo);
	}

	public void On_AS2C_UserLoginFail(PtKeyValueInfo errinfo, int sessionID)
	{
		Debug.Log("On_AS2C_UserLoginFail " + errinfo.Value);
		UIMain.instance.LoginFail(ErrorInfoConfig.GetError(errinfo.Value));
	}

	public void On_AS2C_UserLoginWithMacCodeOK(PtCntUserInfo userinfo, int sessionID)
	{
		Debug.Log("On_AS2C_UserLoginWithMacCodeOK");
		// A device login saves nothing, so the next start still uses the device unless a bind
		// saved an account.
		LoginOK(userinfo);
	}

	public void On_AS2C_UserLoginWithMacCodeFail(PtKeyValueInfo errinfo, int sessionID)
	{
		Debug.Log("On_AS2C_UserLoginWithMacCodeFail " + errinfo.Value);
		UIMain.instance.LoginFail(ErrorInfoConfig.GetError(errinfo.Value));
	}

	void LoginOK(PtCntUserInfo userinfo)
	{
		// User info must come first: StartLoading reads GuildID to decide on the guild request.
		GameData.instance.Receive_UserInfo(userinfo);
		LoadingManager.instance.StartLoading();
	}

	public void On_AS2C_AllowUserEnterGame(byte isAllow, int sessionID)
	{
		UILogic.instance.AllowOpenGame(isAllow);
	}

	public void On_LS2C_BindGameAccountOK(string bindaccount, string bindpass, int sessionID)
	{
		Debug.Log("On_LS2C_BindGameAccountOK");
		PlayerPrefs.SetString("Account", bindaccount);
		PlayerPrefs.SetString("PassWord", bindpass);
		UIMain.instance.BindGameAccountOK(bindaccount, bindpass);
	}

	public void On_LS2C_BindGameAccountFail(PtKeyValueInfo errinfo, int sessionID)
	{
		Debug.Log("On_LS2C_BindGameAccountFail " + errinfo.Value);
		// The raw error number is passed on untranslated, unlike login failures.
		UIMain.instance.BindGameAccountFail(errinfo.Value.ToString());
	}
#endregion

#region
	public void UserLogin(string account, string password)
	{
		byte[] data = protocol.BehaviorProto.ClientCallback.SendCallback.C2AS_UserLogin(account, password);
		netbase.SendMsg( netbase.m_asSid, data );
	}

	public void UserLoginWithMacCode(string maccode)
	{
		byte[] data = protocol.BehaviorProto.ClientCallback.SendCallback.C2AS_UserLoginWithMacCode(maccode);
		netbase.SendMsg( netbase.m_asSid, data );
	}

	public void BindGameAccount(string account, string password)
	{
		byte[] data = protocol.BehaviorProto.ClientCallback.SendCallback.C2LS_BindGameAccount(account, password);
		// The bind request goes out on the same m_asSid session as the logins.
		netbase.SendMsg( netbase.m_asSid, data );
	}
#endregion
}
