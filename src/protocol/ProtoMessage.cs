using System;
using System.IO;
using System.Text;
using ProtoBuf;

namespace protocol {
	/// <summary>
	/// One message: the METHODS id, then the arguments in order (int, short, byte, string, enums as
	/// int); Pt types are protobuf contracts written with a length prefix.
	/// </summary>
	public static class ProtoMessage {
		public static byte[] Build(short id, params object[] args) {
			MemoryStream ms = new MemoryStream();
			BinaryWriter w = new BinaryWriter(ms, Encoding.UTF8);
			w.Write(id);
			foreach (object a in args) {
				if (a == null || a is string) w.Write((string)a ?? string.Empty);
				else if (a is int) w.Write((int)a);
				else if (a is short) w.Write((short)a);
				else if (a is byte) w.Write((byte)a);
				else if (a is Enum) w.Write(Convert.ToInt32(a));
				else Serializer.NonGeneric.SerializeWithLengthPrefix(ms, a, PrefixStyle.Base128, 0);
			}
			w.Flush();
			return ms.ToArray();
		}
	}

	/// <summary>
	/// Reads one message back in the order it was built.
	/// </summary>
	public class ProtoReader {
		readonly MemoryStream ms;
		readonly BinaryReader r;
		public readonly short Id;

		public ProtoReader(byte[] data) {
			ms = new MemoryStream(data);
			r = new BinaryReader(ms, Encoding.UTF8);
			Id = r.ReadInt16();
		}

		public int ReadInt() { return r.ReadInt32(); }
		public short ReadShort() { return r.ReadInt16(); }
		public byte ReadByte() { return r.ReadByte(); }
		public string ReadString() { return r.ReadString(); }
		public T Read<T>() { return Serializer.DeserializeWithLengthPrefix<T>(ms, PrefixStyle.Base128, 0); }
	}
}
