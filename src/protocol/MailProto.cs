/*
 * Decodes mail and fight report replies into IReceiveRequest calls and builds the mail requests.
 * The dataprotocol import is needed because a newly received mail is read straight into
 * CntUserMailInfo, while lists arrive wrapped in PtCntUserMailList and PtCntUserFightReportList.
 */
using dataprotocol;

namespace protocol {
	/// <summary>
	/// Mail and fight report messages: the requests NetMail sends and the replies it handles.
	/// </summary>
	public class MailProto {
		public class ClientRequest {
			public interface IReceiveRequest {
				void On_BS2C_GetMyMailListOK(int pageno, PtCntUserMailList maillist, int sessionID);
				void On_BS2C_GetMyMailListFail(PtKeyValueInfo errinfo, int pageno, int sessionID);
				void On_BS2C_HasReceiveOneMail(CntUserMailInfo mail, int sessionID);
				void On_BS2C_DelMailOK(int mailid, int sessionID);
				void On_BS2C_DelMailFail(PtKeyValueInfo errinfo, int mailid, int sessionID);
				void On_BS2C_CleanMailOK(int sessionID);
				void On_BS2C_CleanMailFail(PtKeyValueInfo errinfo, int sessionID);
				void On_BS2C_GetMyFightReportListOK(PtCntUserFightReportList reportlist, int sessionID);
				void On_BS2C_GetMyFightReportListFail(PtKeyValueInfo errinfo, int sessionID);
			}

			public static bool Decode(ProtoReader m, IReceiveRequest r, int sid) {
				switch (m.Id) {
				// In the OK reply the page number comes before the list, but in the fail reply it
				// comes after the error record; swapping these reads would misparse the bytes.
				case METHODS.ID_BS2C_GetMyMailListOK: r.On_BS2C_GetMyMailListOK(m.ReadInt(), m.Read<PtCntUserMailList>(), sid); break;
				case METHODS.ID_BS2C_GetMyMailListFail: r.On_BS2C_GetMyMailListFail(m.Read<PtKeyValueInfo>(), m.ReadInt(), sid); break;
				// No request built here matches this message; it delivers one mail record.
				case METHODS.ID_BS2C_HasReceiveOneMail: r.On_BS2C_HasReceiveOneMail(m.Read<CntUserMailInfo>(), sid); break;
				case METHODS.ID_BS2C_DelMailOK: r.On_BS2C_DelMailOK(m.ReadInt(), sid); break;
				case METHODS.ID_BS2C_DelMailFail: r.On_BS2C_DelMailFail(m.Read<PtKeyValueInfo>(), m.ReadInt(), sid); break;
				// Clean OK carries no payload besides the id.
				case METHODS.ID_BS2C_CleanMailOK: r.On_BS2C_CleanMailOK(sid); break;
				case METHODS.ID_BS2C_CleanMailFail: r.On_BS2C_CleanMailFail(m.Read<PtKeyValueInfo>(), sid); break;
				case METHODS.ID_BS2C_GetMyFightReportListOK: r.On_BS2C_GetMyFightReportListOK(m.Read<PtCntUserFightReportList>(), sid); break;
				case METHODS.ID_BS2C_GetMyFightReportListFail: r.On_BS2C_GetMyFightReportListFail(m.Read<PtKeyValueInfo>(), sid); break;
				default: return false;
				}
				return true;
			}
		}

		public class ClientCallback {
			public class SendCallback {
				/// <summary>
				/// Both list replies carry a page number.
				/// </summary>
				public static byte[] C2BS_GetMyMailList(int pageno) { return ProtoMessage.Build(METHODS.ID_C2BS_GetMyMailList, pageno); }
				/// <summary>
				/// No ReadMail reply is among the ids this Decode handles.
				/// </summary>
				public static byte[] C2BS_ReadMail(int mailid) { return ProtoMessage.Build(METHODS.ID_C2BS_ReadMail, mailid); }
				public static byte[] C2BS_DelMail(int mailid) { return ProtoMessage.Build(METHODS.ID_C2BS_DelMail, mailid); }
				/// <summary>
				/// With no arguments the message is just the two-byte id.
				/// </summary>
				public static byte[] C2BS_CleanMail() { return ProtoMessage.Build(METHODS.ID_C2BS_CleanMail); }
				public static byte[] C2BS_GetMyFightReportList() { return ProtoMessage.Build(METHODS.ID_C2BS_GetMyFightReportList); }
			}
		}
	}
}
