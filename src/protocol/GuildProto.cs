/*
 * Decodes the replies to querying and taking a guild's spoint award and builds the two requests,
 * each carrying only the guild id.
 */
namespace protocol {
	/// <summary>
	/// Guild spoint award messages: the requests NetGuild sends and the replies it handles.
	/// </summary>
	public class GuildProto {
		public class ClientRequest {
			public interface IReceiveRequest {
				void On_RS2C_QuyTakeSpointAwardOK(int guildID, byte canTake, int spointID, int awardRes, int awardCash, int sessionID);
				void On_RS2C_QuyTakeSpointAwardFail(PtKeyValueInfo errinfo, int guildID, int sessionID);
				void On_RS2C_TakeSpointAwardOK(int guildID, int awardRes, int awardCash, int sessionID);
				void On_RS2C_TakeSpointAwardFail(PtKeyValueInfo errinfo, int guildID, int sessionID);
			}

			public static bool Decode(ProtoReader m, IReceiveRequest r, int sid) {
				switch (m.Id) {
				// Reads five fields in order: guild id, the one-byte canTake flag, spoint id,
				// award resource and award cash.
				case METHODS.ID_RS2C_QuyTakeSpointAwardOK: r.On_RS2C_QuyTakeSpointAwardOK(m.ReadInt(), m.ReadByte(), m.ReadInt(), m.ReadInt(), m.ReadInt(), sid); break;
				// Fail replies put the error record first and the guild id after it.
				case METHODS.ID_RS2C_QuyTakeSpointAwardFail: r.On_RS2C_QuyTakeSpointAwardFail(m.Read<PtKeyValueInfo>(), m.ReadInt(), sid); break;
				// The take OK has no canTake or spoint id, only the guild id and the two awards.
				case METHODS.ID_RS2C_TakeSpointAwardOK: r.On_RS2C_TakeSpointAwardOK(m.ReadInt(), m.ReadInt(), m.ReadInt(), sid); break;
				case METHODS.ID_RS2C_TakeSpointAwardFail: r.On_RS2C_TakeSpointAwardFail(m.Read<PtKeyValueInfo>(), m.ReadInt(), sid); break;
				default: return false;
				}
				return true;
			}
		}

		public class ClientCallback {
			public class SendCallback {
				/// <summary>
				/// Both requests share one layout: the id, then a four-byte guild id.
				/// </summary>
				public static byte[] C2RS_QuyTakeSpointAward(int guildID) { return ProtoMessage.Build(METHODS.ID_C2RS_QuyTakeSpointAward, guildID); }
				public static byte[] C2RS_TakeSpointAward(int guildID) { return ProtoMessage.Build(METHODS.ID_C2RS_TakeSpointAward, guildID); }
			}
		}
	}
}
