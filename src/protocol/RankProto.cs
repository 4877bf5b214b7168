/*
 * Carries the rank messages between client and rank server in both directions.
 * ClientRequest.Decode takes one received message, chooses a handler by its id, reads that
 * message's fields and passes them, with the session id, to the matching method of an
 * IReceiveRequest. ClientCallback.SendCallback does the reverse for the four requests, turning a
 * method id and its arguments into bytes with ProtoMessage.Build. C# evaluates arguments left to
 * right, so the order of the Read calls in each case is the order in which that message's fields
 * are read.
 */
namespace protocol {
	/// <summary>
	/// Rank messages: the requests NetRank sends and the replies it handles.
	/// </summary>
	public class RankProto {
		public class ClientRequest {
			/// <summary>
			/// Each Fail method gets a PtKeyValueInfo error first, then the same values its request
			/// sent: the rank type, plus the page number or radius where the request had one.
			/// </summary>
			public interface IReceiveRequest {
				void On_RS2C_GetUserRankOK(EnumUserRankType ranktype, int pageno, int pagetotal, PtUserRankList ranklist, int sessionID);
				void On_RS2C_GetUserRankFail(PtKeyValueInfo errinfo, EnumUserRankType ranktype, int pageno, int sessionID);
				void On_RS2C_GetMyUserRankNoOK(EnumUserRankType ranktype, int myRankNo, PtUserRankInfo myRank, int sessionID);
				void On_RS2C_GetMyUserRankNoFail(PtKeyValueInfo errinfo, EnumUserRankType ranktype, int sessionID);
				void On_RS2C_GetMyPeripheryUserRankNoOK(EnumUserRankType ranktype, byte radius, int myRankNo, PtUserRankInfo myRank, PtUserRankList myFrontRankList, PtUserRankList myBehindRankList, int sessionID);
				void On_RS2C_GetMyPeripheryUserRankNoFail(PtKeyValueInfo errinfo, EnumUserRankType ranktype, byte radius, int sessionID);
				void On_RS2C_GetGameRankOK(EnumUserRankType ranktype, PtUserRankList topranklist, PtUserRankList nearranklist, int sessionID);
				void On_RS2C_GetGameRankFail(PtKeyValueInfo errinfo, EnumUserRankType ranktype, int sessionID);
			}

			/// <summary>
			/// Returns true once the handler for a rank reply has been called. An id that is not
			/// one of the eight rank replies gives false, and nothing is read from m.
			/// </summary>
			public static bool Decode(ProtoReader m, IReceiveRequest r, int sid) {
				switch (m.Id) {
				// The rank type is read as a plain int and cast with no range check, so an unknown
				// value reaches the handler as an undefined EnumUserRankType.
				case METHODS.ID_RS2C_GetUserRankOK: r.On_RS2C_GetUserRankOK((EnumUserRankType)m.ReadInt(), m.ReadInt(), m.ReadInt(), m.Read<PtUserRankList>(), sid); break;
				case METHODS.ID_RS2C_GetUserRankFail: r.On_RS2C_GetUserRankFail(m.Read<PtKeyValueInfo>(), (EnumUserRankType)m.ReadInt(), m.ReadInt(), sid); break;
				case METHODS.ID_RS2C_GetMyUserRankNoOK: r.On_RS2C_GetMyUserRankNoOK((EnumUserRankType)m.ReadInt(), m.ReadInt(), m.Read<PtUserRankInfo>(), sid); break;
				case METHODS.ID_RS2C_GetMyUserRankNoFail: r.On_RS2C_GetMyUserRankNoFail(m.Read<PtKeyValueInfo>(), (EnumUserRankType)m.ReadInt(), sid); break;
				// The radius is a single byte between the rank type and my rank number. The two
				// lists that follow are the front list, then the behind list.
				case METHODS.ID_RS2C_GetMyPeripheryUserRankNoOK: r.On_RS2C_GetMyPeripheryUserRankNoOK((EnumUserRankType)m.ReadInt(), m.ReadByte(), m.ReadInt(), m.Read<PtUserRankInfo>(), m.Read<PtUserRankList>(), m.Read<PtUserRankList>(), sid); break;
				case METHODS.ID_RS2C_GetMyPeripheryUserRankNoFail: r.On_RS2C_GetMyPeripheryUserRankNoFail(m.Read<PtKeyValueInfo>(), (EnumUserRankType)m.ReadInt(), m.ReadByte(), sid); break;
				case METHODS.ID_RS2C_GetGameRankOK: r.On_RS2C_GetGameRankOK((EnumUserRankType)m.ReadInt(), m.Read<PtUserRankList>(), m.Read<PtUserRankList>(), sid); break;
				case METHODS.ID_RS2C_GetGameRankFail: r.On_RS2C_GetGameRankFail(m.Read<PtKeyValueInfo>(), (EnumUserRankType)m.ReadInt(), sid); break;
				default: return false;
				}
				return true;
			}
		}

		public class ClientCallback {
			/// <summary>
			/// Each method only returns the encoded request bytes; sending them is left to the
			/// caller.
			/// </summary>
			public class SendCallback {
				public static byte[] C2RS_GetUserRank(EnumUserRankType ranktype, int pageno) { return ProtoMessage.Build(METHODS.ID_C2RS_GetUserRank, ranktype, pageno); }
				public static byte[] C2RS_GetMyUserRankNo(EnumUserRankType ranktype) { return ProtoMessage.Build(METHODS.ID_C2RS_GetMyUserRankNo, ranktype); }
				public static byte[] C2RS_GetGameRank(EnumUserRankType ranktype) { return ProtoMessage.Build(METHODS.ID_C2RS_GetGameRank, ranktype); }
				/// <summary>
				/// Because radius is a byte, a request can ask for at most 255 neighbours on each
				/// side.
				/// </summary>
				public static byte[] C2RS_GetMyPeripheryUserRankNo(EnumUserRankType ranktype, byte radius) { return ProtoMessage.Build(METHODS.ID_C2RS_GetMyPeripheryUserRankNo, ranktype, radius); }
			}
		}
	}
}
