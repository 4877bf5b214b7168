// Part of the stand-in for the game server (not a game server: one small in-memory world).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Xml;
using dataprotocol;
using protocol;

namespace GameServer
{
	public class Account
	{
		public string Email;
		public string Password;
		public string Mac;
		public int UserID;
	}

	public class Player
	{
		public int UserID;
		public string RoleName;
		public int Level;
		public int Exp;
		public int Honor;
		public int LastRankNo;
		public int Vip;
		public int Cash;
		public int Gold;
		public int Crystal;
		public int Marrow;
		public int MaxGold;
		public int MaxCrystal;
		public int MaxMarrow;
		public int People;
		public int MaxPeople;
		public int MaxMagics;
		public int RemainQueues;
		public int TotalQueues;
		public int ProtectSeconds;
		public int GuildID;
		public int Icon;
		public int Gender;
		public bool VipAwardTaken;
		public bool GuildAwardTaken;
		public short GuidePos;
		public bool GuidePresented;
		public List<CntUserBuildInfo> Builds = new List<CntUserBuildInfo>();
		public List<CntUserDebrisInfo> Debris = new List<CntUserDebrisInfo>();
		public List<CntUserQueueInfo> TroopQueue = new List<CntUserQueueInfo>();
		public List<CntUserQueueInfo> MagicQueue = new List<CntUserQueueInfo>();
		public List<CntUserMagicInfo> Magics = new List<CntUserMagicInfo>();
		public List<PtCntUserTaskInfo> Tasks = new List<PtCntUserTaskInfo>();
		public List<CntUserMailInfo> Mails = new List<CntUserMailInfo>();
		public List<CntUserFightReportInfo> Reports = new List<CntUserFightReportInfo>();
		public CntUserBeastInfo Beast;
	}

	public class Guild
	{
		public int ID;
		public string Name;
		public int Level;
		public int Honor;
		public int Members;
		public int Flag;
		public int SpointID;
		public int AwardRes;
		public int AwardCash;
	}

	public class Protect
	{
		public int ID;
		public int Cash;
		public int Minutes;
	}

	/// <summary>
	/// The whole world: read from world.xml, where each element fills the public fields named by
	/// its attributes, and each child element fills the field of its name (a list takes one item
	/// per row inside it).
	/// </summary>
	public class World
	{
		public int GoldPerCash = 100;
		public int CrystalPerCash = 100;
		public List<Account> Accounts = new List<Account>();
		public List<Player> Players = new List<Player>();
		public List<Guild> Guilds = new List<Guild>();
		public List<PtCntActivityInfo> Activities = new List<PtCntActivityInfo>();
		public List<Protect> Protects = new List<Protect>();
		public Player NewPlayer = new Player();
		// Task id -> award gold, activity id -> award cash (the game's rows have no such field).
		public Dictionary<int, int> TaskGold = new Dictionary<int, int>();
		public Dictionary<int, int> ActivityCash = new Dictionary<int, int>();
		public string MoreGameVersion = "";
		public string MoreGameHelp = "";
		public string MoreGameXml = "";

		public static World Load(string path)
		{
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			doc.Load(path);
			World world = new World();
			Fill(world, doc.DocumentElement);
			foreach (XmlElement row in doc.SelectNodes("//Tasks/*"))
				world.TaskGold[Int(row, "TaskID")] = Int(row, "Gold");
			foreach (XmlElement row in doc.SelectNodes("//Activities/*"))
				world.ActivityCash[Int(row, "ActivityID")] = Int(row, "AwardCash");
			XmlElement more = doc.DocumentElement["MoreGame"];
			if (more != null)
			{
				world.MoreGameVersion = more.GetAttribute("Version");
				world.MoreGameHelp = more.GetAttribute("Help");
				world.MoreGameXml = more["root"] == null ? "" : more["root"].OuterXml;
			}
			return world;
		}

		static int Int(XmlElement row, string name)
		{
			return row.HasAttribute(name) ? int.Parse(row.GetAttribute(name), CultureInfo.InvariantCulture) : 0;
		}

		static void Fill(object target, XmlElement e)
		{
			Type type = target.GetType();
			foreach (XmlAttribute a in e.Attributes)
			{
				FieldInfo f = type.GetField(a.Name);
				if (f != null)
					f.SetValue(target, Value(a.Value, f.FieldType));
			}
			foreach (XmlNode node in e.ChildNodes)
			{
				XmlElement child = node as XmlElement;
				FieldInfo f = child == null ? null : type.GetField(child.Name);
				if (f == null || f.FieldType == typeof(string))
					continue;
				if (typeof(IList).IsAssignableFrom(f.FieldType))
				{
					IList list = (IList)Activator.CreateInstance(f.FieldType);
					Type itemType = f.FieldType.GetGenericArguments()[0];
					foreach (XmlNode rowNode in child.ChildNodes)
					{
						if (rowNode is XmlElement)
						{
							object item = Activator.CreateInstance(itemType);
							Fill(item, (XmlElement)rowNode);
							list.Add(item);
						}
					}
					f.SetValue(target, list);
				}
				else
				{
					object item = Activator.CreateInstance(f.FieldType);
					Fill(item, child);
					f.SetValue(target, item);
				}
			}
		}

		static object Value(string text, Type type)
		{
			if (type == typeof(bool))
				return text == "1" || text.Equals("true", StringComparison.OrdinalIgnoreCase);
			return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// A deep copy of public fields and lists (for making a new player from the template).
		/// </summary>
		public static object Copy(object src)
		{
			if (src == null || src is string || src.GetType().IsValueType)
				return src;
			object dst = Activator.CreateInstance(src.GetType());
			if (src is IList)
			{
				foreach (object item in (IList)src)
					((IList)dst).Add(Copy(item));
				return dst;
			}
			foreach (FieldInfo f in src.GetType().GetFields())
				f.SetValue(dst, Copy(f.GetValue(src)));
			return dst;
		}

		public Player Player(int userID)
		{
			return Players.Find(p => p.UserID == userID);
		}

		public Guild Guild(int id)
		{
			return Guilds.Find(g => g.ID == id);
		}
	}
}
