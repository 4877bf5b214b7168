/*
 * Carries the task and new-guide messages between client and server. ClientRequest.Decode switches
 * on the id of one received message, reads that message's fields and calls the matching
 * IReceiveRequest method, adding the session id. ClientCallback.SendCallback builds the outgoing
 * requests with ProtoMessage.Build. Arguments are evaluated left to right, so each case's Read
 * calls fix the field order of its message.
 */
namespace protocol {
	/// <summary>
	/// Task messages: the requests NetTask sends and the replies it handles.
	/// </summary>
	public class TaskProto {
		public class ClientRequest {
			/// <summary>
			/// HasOneTaskFinished and HasOneTaskAppear carry only a task. Unlike the OK/Fail pairs,
			/// they repeat no request values.
			/// </summary>
			public interface IReceiveRequest {
				void On_LS2C_HasOneTaskFinished(PtCntUserTaskInfo usertask, int sessionID);
				void On_LS2C_HasOneTaskAppear(PtCntUserTaskInfo usertask, int sessionID);
				void On_LS2C_GetTaskListFail(PtKeyValueInfo errinfo, byte tasktype, int sessionID);
				void On_LS2C_GetTaskListOK(byte tasktype, PtCntUserTaskList taskList, int sessionID);
				void On_LS2C_TakeTaskAwardFail(PtKeyValueInfo errinfo, int taskid, int sessionID);
				void On_LS2C_TakeTaskAwardOK(int taskid, int sessionID);
				void On_LS2C_RecNewGuidePosFail(PtKeyValueInfo errinfo, short newGuidePos, int sessionID);
				void On_LS2C_RecNewGuidePosOK(short newGuidePos, int sessionID);
				void On_LS2C_PresentTroop4NewGuideFail(PtKeyValueInfo errinfo, int troopItemID, int presentNum, int sessionID);
				void On_LS2C_PresentTroop4NewGuideOK(int troopItemID, int presentNum, int currNum, int sessionID);
			}

			/// <summary>
			/// Calls the handler of one received message; false when the id is not a task reply.
			/// </summary>
			public static bool Decode(ProtoReader m, IReceiveRequest r, int sid) {
				switch (m.Id) {
				case METHODS.ID_LS2C_HasOneTaskFinished: r.On_LS2C_HasOneTaskFinished(m.Read<PtCntUserTaskInfo>(), sid); break;
				case METHODS.ID_LS2C_HasOneTaskAppear: r.On_LS2C_HasOneTaskAppear(m.Read<PtCntUserTaskInfo>(), sid); break;
				// In the Fail reply the task type byte comes after the error info, but in the OK
				// reply below it comes first.
				case METHODS.ID_LS2C_GetTaskListFail: r.On_LS2C_GetTaskListFail(m.Read<PtKeyValueInfo>(), m.ReadByte(), sid); break;
				case METHODS.ID_LS2C_GetTaskListOK: r.On_LS2C_GetTaskListOK(m.ReadByte(), m.Read<PtCntUserTaskList>(), sid); break;
				case METHODS.ID_LS2C_TakeTaskAwardFail: r.On_LS2C_TakeTaskAwardFail(m.Read<PtKeyValueInfo>(), m.ReadInt(), sid); break;
				case METHODS.ID_LS2C_TakeTaskAwardOK: r.On_LS2C_TakeTaskAwardOK(m.ReadInt(), sid); break;
				// The guide position is a 16-bit short in both the request and its replies.
				case METHODS.ID_LS2C_RecNewGuidePosFail: r.On_LS2C_RecNewGuidePosFail(m.Read<PtKeyValueInfo>(), m.ReadShort(), sid); break;
				case METHODS.ID_LS2C_RecNewGuidePosOK: r.On_LS2C_RecNewGuidePosOK(m.ReadShort(), sid); break;
				case METHODS.ID_LS2C_PresentTroop4NewGuideFail: r.On_LS2C_PresentTroop4NewGuideFail(m.Read<PtKeyValueInfo>(), m.ReadInt(), m.ReadInt(), sid); break;
				// The OK reply has a third int, currNum, after the two request values, so it reads
				// one field more than the Fail reply.
				case METHODS.ID_LS2C_PresentTroop4NewGuideOK: r.On_LS2C_PresentTroop4NewGuideOK(m.ReadInt(), m.ReadInt(), m.ReadInt(), sid); break;
				default: return false;
				}
				return true;
			}
		}

		public class ClientCallback {
			public class SendCallback {
				public static byte[] C2LS_GetTaskList(byte tasktype) { return ProtoMessage.Build(METHODS.ID_C2LS_GetTaskList, tasktype); }
				/// <summary>
				/// This request has no arguments, so the message holds only its method id.
				/// </summary>
				public static byte[] C2LS_CheckTaskFinishable() { return ProtoMessage.Build(METHODS.ID_C2LS_CheckTaskFinishable); }
				public static byte[] C2LS_TakeTaskAward(int taskid) { return ProtoMessage.Build(METHODS.ID_C2LS_TakeTaskAward, taskid); }
				public static byte[] C2LS_RecNewGuidePos(short newGuidePos) { return ProtoMessage.Build(METHODS.ID_C2LS_RecNewGuidePos, newGuidePos); }
				public static byte[] C2LS_PresentTroop4NewGuide(int troopItemID, int presentNum) { return ProtoMessage.Build(METHODS.ID_C2LS_PresentTroop4NewGuide, troopItemID, presentNum); }
			}
		}
	}
}
