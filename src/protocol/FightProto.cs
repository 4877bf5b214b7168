/*
 * Decodes the two replies to a fight request and builds that request from the enemy's user id.
 */
namespace protocol {
	/// <summary>
	/// The fight request of a strike back: NetFight asks for the enemy's base.
	/// </summary>
	public class FightProto {
		public class ClientRequest {
			public interface IReceiveRequest {
				void On_LS2C_FightRequestOK(PtFightBaseInfo fightbase, int sessionID);
				void On_LS2C_FightRequestFail(PtKeyValueInfo errinfo, int enemyUserID, int sessionID);
			}

			public static bool Decode(ProtoReader m, IReceiveRequest r, int sid) {
				switch (m.Id) {
				case METHODS.ID_LS2C_FightRequestOK: r.On_LS2C_FightRequestOK(m.Read<PtFightBaseInfo>(), sid); break;
				// After the error record comes an enemy user id, so the handler knows which enemy
				// the refusal concerns.
				case METHODS.ID_LS2C_FightRequestFail: r.On_LS2C_FightRequestFail(m.Read<PtKeyValueInfo>(), m.ReadInt(), sid); break;
				default: return false;
				}
				return true;
			}
		}

		public class ClientCallback {
			public class SendCallback {
				public static byte[] C2LS_FightRequest(int enemyUserID) { return ProtoMessage.Build(METHODS.ID_C2LS_FightRequest, enemyUserID); }
			}
		}
	}
}
