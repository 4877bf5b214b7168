/*
 * Decodes login and account-binding replies by message id into calls on an IReceiveRequest, and
 * builds the matching login and bind requests as byte arrays. Decode reads each argument in the
 * order it sits in the message and passes the session id through to every handler. For any id
 * outside this group it returns false, having read nothing past the id.
 */
namespace protocol {
	/// <summary>
	/// Login and account messages: the requests NetBehavior sends and the replies it handles.
	/// </summary>
	public class BehaviorProto {
		public class ClientRequest {
			public interface IReceiveRequest {
				void On_AS2C_UserLoginOK(PtCntUserInfo userinfo, int sessionID);
				void On_AS2C_UserLoginFail(PtKeyValueInfo errinfo, int sessionID);
				void On_AS2C_UserLoginWithMacCodeOK(PtCntUserInfo userinfo, int sessionID);
				void On_AS2C_UserLoginWithMacCodeFail(PtKeyValueInfo errinfo, int sessionID);
				void On_AS2C_AllowUserEnterGame(byte isAllow, int sessionID);
				void On_LS2C_BindGameAccountOK(string bindaccount, string bindpass, int sessionID);
				void On_LS2C_BindGameAccountFail(PtKeyValueInfo errinfo, int sessionID);
			}

			/// <summary>
			/// C# evaluates call arguments left to right, which keeps each Read in step with the
			/// byte order of the message.
			/// </summary>
			public static bool Decode(ProtoReader m, IReceiveRequest r, int sid) {
				switch (m.Id) {
				case METHODS.ID_AS2C_UserLoginOK: r.On_AS2C_UserLoginOK(m.Read<PtCntUserInfo>(), sid); break;
				case METHODS.ID_AS2C_UserLoginFail: r.On_AS2C_UserLoginFail(m.Read<PtKeyValueInfo>(), sid); break;
				case METHODS.ID_AS2C_UserLoginWithMacCodeOK: r.On_AS2C_UserLoginWithMacCodeOK(m.Read<PtCntUserInfo>(), sid); break;
				case METHODS.ID_AS2C_UserLoginWithMacCodeFail: r.On_AS2C_UserLoginWithMacCodeFail(m.Read<PtKeyValueInfo>(), sid); break;
				case METHODS.ID_AS2C_AllowUserEnterGame: r.On_AS2C_AllowUserEnterGame(m.ReadByte(), sid); break;
				// The first string read is the bound account and the second the password, matching
				// the order of the handler's parameters.
				case METHODS.ID_LS2C_BindGameAccountOK: r.On_LS2C_BindGameAccountOK(m.ReadString(), m.ReadString(), sid); break;
				case METHODS.ID_LS2C_BindGameAccountFail: r.On_LS2C_BindGameAccountFail(m.Read<PtKeyValueInfo>(), sid); break;
				default: return false;
				}
				return true;
			}
		}

		public class ClientCallback {
			public class SendCallback {
				/// <summary>
				/// Null arguments are written as empty strings by ProtoMessage.Build.
				/// </summary>
				public static byte[] C2AS_UserLogin(string account, string password) { return ProtoMessage.Build(METHODS.ID_C2AS_UserLogin, account, password); }
				public static byte[] C2AS_UserLoginWithMacCode(string maccode) { return ProtoMessage.Build(METHODS.ID_C2AS_UserLoginWithMacCode, maccode); }
				public static byte[] C2LS_BindGameAccount(string account, string password) { return ProtoMessage.Build(METHODS.ID_C2LS_BindGameAccount, account, password); }
			}
		}
	}
}
