// Part of the stand-in for the game server (not a game server: one small in-memory world).
using System;
using System.Collections.Generic;
using dataprotocol;
using protocol;

namespace GameServer
{
	/// <summary>
	/// The answers to the client's requests, computed from the world (the caller holds its lock).
	/// </summary>
	public partial class Server
	{
		static string Now()
		{
			return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
		}

		static PtKeyValueInfo Err(int value)
		{
			PtKeyValueInfo err = new PtKeyValueInfo();
			err.Value = value;
			return err;
		}

		void Handle(Session s, ProtoReader m)
		{
			if (m.Id == METHODS.ID_C2AS_UserLogin)
				Login(s, m.ReadString(), m.ReadString());
			else if (m.Id == METHODS.ID_C2AS_UserLoginWithMacCode)
				LoginWithMac(s, m.ReadString());
			// Everything else needs a logged in player.
			else if (s.Player != null)
				Play(s, s.Player, m);
		}

		void Login(Session s, string email, string password)
		{
			Account account = World.Accounts.Find(a => a.Email != null && a.Email == email);
			if (account == null)
				s.Send(ProtoMessage.Build(METHODS.ID_AS2C_UserLoginFail, Err(2)));
			else if (account.Password != password)
				s.Send(ProtoMessage.Build(METHODS.ID_AS2C_UserLoginFail, Err(1)));
			else
				Enter(s, account, METHODS.ID_AS2C_UserLoginOK);
		}

		void LoginWithMac(Session s, string mac)
		{
			Account account = World.Accounts.Find(a => a.Mac != null && a.Mac == mac);
			if (account == null)
			{
				int id = 0;
				foreach (Player p in World.Players)
					id = Math.Max(id, p.UserID);
				foreach (Account a in World.Accounts)
					id = Math.Max(id, a.UserID);
				account = new Account();
				account.Mac = mac;
				account.UserID = id + 1;
				World.Accounts.Add(account);
				Player player = (Player)World.Copy(World.NewPlayer);
				player.UserID = account.UserID;
				player.RoleName = "Player" + account.UserID;
				World.Players.Add(player);
			}
			Enter(s, account, METHODS.ID_AS2C_UserLoginWithMacCodeOK);
		}

		void Enter(Session s, Account account, short okID)
		{
			s.Account = account;
			s.Player = World.Player(account.UserID);
			if (s.Player == null)
				return;
			Player p = s.Player;
			PtCntUserInfo info = new PtCntUserInfo();
			info.UserID = p.UserID;
			info.GuildID = p.GuildID;
			info.RoleName = p.RoleName;
			info.Vip = p.Vip;
			info.Level = p.Level;
			info.Exp = p.Exp;
			info.Honor = p.Honor;
			info.Cash = p.Cash;
			info.Gold = p.Gold;
			info.Crystal = p.Crystal;
			info.Marrow = p.Marrow;
			info.MaxGold = p.MaxGold;
			info.MaxCrystal = p.MaxCrystal;
			info.MaxMarrow = p.MaxMarrow;
			info.People = p.People;
			info.MaxPeople = p.MaxPeople;
			info.MaxMagics = p.MaxMagics;
			info.RemainQueues = p.RemainQueues;
			info.TotalQueues = p.TotalQueues;
			info.ProtectStartTime = Now();
			info.ProtectHoldSeconds = p.ProtectSeconds;
			info.ServerTime = Now();
			info.Builds = p.Builds;
			info.Magics = p.Magics;
			info.TroopQueue = p.TroopQueue;
			info.MagicQueue = p.MagicQueue;
			info.Debris = p.Debris;
			s.Send(ProtoMessage.Build(okID, info));
			s.Send(ProtoMessage.Build(METHODS.ID_AS2C_AllowUserEnterGame, (byte)(AllowEnter ? 1 : 0)));
		}

		void Play(Session s, Player p, ProtoReader m)
		{
			switch (m.Id)
			{
			case METHODS.ID_C2LS_BindGameAccount:
			{
				string email = m.ReadString();
				string password = m.ReadString();
				if (World.Accounts.Exists(a => a.Email == email))
					s.Send(ProtoMessage.Build(METHODS.ID_LS2C_BindGameAccountFail, Err(1)));
				else if (!string.IsNullOrEmpty(s.Account.Email))
					s.Send(ProtoMessage.Build(METHODS.ID_LS2C_BindGameAccountFail, Err(2)));
				else
				{
					s.Account.Email = email;
					s.Account.Password = password;
					s.Send(ProtoMessage.Build(METHODS.ID_LS2C_BindGameAccountOK, email, password));
				}
				break;
			}
			case METHODS.ID_C2LS_GetTaskList:
			{
				byte type = m.ReadByte();
				PtCntUserTaskList list = new PtCntUserTaskList();
				list.Items.AddRange(p.Tasks);
				s.Send(ProtoMessage.Build(METHODS.ID_LS2C_GetTaskListOK, type, list));
				break;
			}
			case METHODS.ID_C2LS_CheckTaskFinishable:
				foreach (PtCntUserTaskInfo task in p.Tasks)
				{
					if (task.IsFinished == 1 && task.IsTaked == 0)
						s.Send(ProtoMessage.Build(METHODS.ID_LS2C_HasOneTaskFinished, task));
				}
				break;
			case METHODS.ID_C2LS_TakeTaskAward:
			{
				int id = m.ReadInt();
				PtCntUserTaskInfo task = p.Tasks.Find(t => t.TaskID == id);
				if (task == null || task.IsFinished != 1 || task.IsTaked != 0)
				{
					s.Send(ProtoMessage.Build(METHODS.ID_LS2C_TakeTaskAwardFail, Err(4), id));
					break;
				}
				int gold;
				World.TaskGold.TryGetValue(id, out gold);
				task.IsTaked = 1;
				p.Gold += gold;
				s.Send(ProtoMessage.Build(METHODS.ID_LS2C_TakeTaskAwardOK, id));
				break;
			}
			case METHODS.ID_C2LS_RecNewGuidePos:
			{
				short pos = m.ReadShort();
				if (pos < 0)
					s.Send(ProtoMessage.Build(METHODS.ID_LS2C_RecNewGuidePosFail, Err(6), pos));
				else
				{
					p.GuidePos = pos;
					s.Send(ProtoMessage.Build(METHODS.ID_LS2C_RecNewGuidePosOK, pos));
				}
				break;
			}
			case METHODS.ID_C2LS_PresentTroop4NewGuide:
			{
				int item = m.ReadInt();
				int num = m.ReadInt();
				if (p.GuidePresented)
					s.Send(ProtoMessage.Build(METHODS.ID_LS2C_PresentTroop4NewGuideFail, Err(6), item, num));
				else
				{
					p.GuidePresented = true;
					p.People += num;
					s.Send(ProtoMessage.Build(METHODS.ID_LS2C_PresentTroop4NewGuideOK, item, num, p.People));
				}
				break;
			}
			case METHODS.ID_C2RS_GetUserRank:
			{
				int type = m.ReadInt();
				int page = m.ReadInt();
				List<PtUserRankInfo> ranks = Ranking(type);
				int total = (Math.Min(ranks.Count, 100) + 9) / 10;
				if (page < 1 || page > total)
				{
					s.Send(ProtoMessage.Build(METHODS.ID_RS2C_GetUserRankFail, Err(6), type, page));
					break;
				}
				PtUserRankList list = new PtUserRankList();
				list.Items.AddRange(ranks.GetRange((page - 1) * 10, Math.Min(10, Math.Min(ranks.Count, 100) - (page - 1) * 10)));
				s.Send(ProtoMessage.Build(METHODS.ID_RS2C_GetUserRankOK, type, page, total, list));
				break;
			}
			case METHODS.ID_C2RS_GetMyPeripheryUserRankNo:
			{
				int type = m.ReadInt();
				byte radius = m.ReadByte();
				List<PtUserRankInfo> ranks = Ranking(type);
				int r = MyRank(p, type, ranks);
				if (r == 0)
				{
					s.Send(ProtoMessage.Build(METHODS.ID_RS2C_GetMyPeripheryUserRankNoFail, Err(8), type, radius));
					break;
				}
				PtUserRankList front = Ranks(ranks, r - radius, r - 1);
				PtUserRankList behind = Ranks(ranks, r + 1, r + radius);
				s.Send(ProtoMessage.Build(METHODS.ID_RS2C_GetMyPeripheryUserRankNoOK, type, radius, r, ranks[r - 1], front, behind));
				break;
			}
			case METHODS.ID_C2RS_GetMyUserRankNo:
			{
				int type = m.ReadInt();
				List<PtUserRankInfo> ranks = Ranking(type);
				int r = MyRank(p, type, ranks);
				if (r == 0)
					s.Send(ProtoMessage.Build(METHODS.ID_RS2C_GetMyUserRankNoFail, Err(8), type));
				else
					s.Send(ProtoMessage.Build(METHODS.ID_RS2C_GetMyUserRankNoOK, type, r, ranks[r - 1]));
				break;
			}
			case METHODS.ID_C2RS_GetGameRank:
			{
				int type = m.ReadInt();
				List<PtUserRankInfo> ranks = Ranking(type);
				int r = MyRank(p, type, ranks);
				PtUserRankList near = r == 0 ? new PtUserRankList() : Ranks(ranks, r - 2, r + 2);
				s.Send(ProtoMessage.Build(METHODS.ID_RS2C_GetGameRankOK, type, Ranks(ranks, 1, 10), near));
				break;
			}
			case METHODS.ID_C2LS_BuyCashOnApple:
			{
				string product = m.ReadString();
				string receipt = m.ReadString();
				int cash;
				if (!mPaidReceipts.TryGetValue(receipt, out cash) || mUsedReceipts.Contains(receipt))
				{
					s.Send(ProtoMessage.Build(METHODS.ID_LS2C_BuyCashOnAppleFail, Err(5), product, receipt));
					break;
				}
				mUsedReceipts.Add(receipt);
				p.Cash += cash;
				mTransactions++;
				s.Send(ProtoMessage.Build(METHODS.ID_LS2C_BuyCashOnAppleOK, product, cash, receipt, "T" + mTransactions));
				break;
			}
			case METHODS.ID_C2LS_CashBuyGold:
				p.Gold += CashBuy(s, p, m, World.GoldPerCash, METHODS.ID_LS2C_CashBuyGoldOK, METHODS.ID_LS2C_CashBuyGoldFail);
				break;
			case METHODS.ID_C2LS_CashBuyCrystal:
				p.Crystal += CashBuy(s, p, m, World.CrystalPerCash, METHODS.ID_LS2C_CashBuyCrystalOK, METHODS.ID_LS2C_CashBuyCrystalFail);
				break;
			case METHODS.ID_C2LS_BuyBuildQueue:
			{
				m.ReadInt();
				int cash = m.ReadInt();
				if (p.Cash < cash)
				{
					s.Send(ProtoMessage.Build(METHODS.ID_LS2C_BuyBuildQueueFail, Err(3), cash));
					break;
				}
				p.Cash -= cash;
				p.TotalQueues++;
				p.RemainQueues++;
				s.Send(ProtoMessage.Build(METHODS.ID_LS2C_BuyBuildQueueOK, cash, p.Cash, (byte)1));
				break;
			}
			case METHODS.ID_C2LS_BuyFightProtect:
			{
				m.ReadInt();
				byte id = m.ReadByte();
				Protect protect = World.Protects.Find(x => x.ID == id);
				if (protect == null || p.Cash < protect.Cash)
				{
					s.Send(ProtoMessage.Build(METHODS.ID_LS2C_BuyFightProtectFail, Err(protect == null ? 6 : 3), id));
					break;
				}
				p.Cash -= protect.Cash;
				p.ProtectSeconds = protect.Minutes * 60;
				s.Send(ProtoMessage.Build(METHODS.ID_LS2C_BuyFightProtectOK, id, protect.Cash, p.Cash, protect.Minutes, Now(), p.ProtectSeconds, 0));
				break;
			}
			case METHODS.ID_C2LS_QueryVipRescAward:
			{
				int award = VipAward(p);
				s.Send(ProtoMessage.Build(METHODS.ID_LS2C_QueryVipRescAwardResult, (byte)(p.VipAwardTaken ? 1 : 0), award, award));
				break;
			}
			case METHODS.ID_C2LS_VipRescAward:
			{
				if (p.VipAwardTaken)
				{
					s.Send(ProtoMessage.Build(METHODS.ID_LS2C_VipRescAwardFail, Err(6)));
					break;
				}
				int award = VipAward(p);
				p.VipAwardTaken = true;
				p.Gold += award;
				p.Crystal += award;
				s.Send(ProtoMessage.Build(METHODS.ID_LS2C_VipRescAwardOK, award, award));
				break;
			}
			case METHODS.ID_C2LS_GetActivityList:
			{
				byte type = m.ReadByte();
				PtCntActivityList list = new PtCntActivityList();
				list.Items.AddRange(World.Activities.FindAll(a => a.ActivityType == type));
				s.Send(ProtoMessage.Build(METHODS.ID_LS2C_GetActivityListOK, type, list));
				break;
			}
			case METHODS.ID_C2LS_TakeDayPresent4ChargeAward:
			{
				int id = m.ReadInt();
				PtCntActivityInfo activity = World.Activities.Find(a => a.ActivityID == id);
				if (activity == null || activity.State != (byte)EnumActivityAwardState.EAAS_CanTake || PassDays(activity.ActiveParam) <= 0)
				{
					s.Send(ProtoMessage.Build(METHODS.ID_LS2C_TakeDayPresent4ChargeAwardFail, Err(6), id));
					break;
				}
				int cash;
				World.ActivityCash.TryGetValue(id, out cash);
				activity.State = (byte)EnumActivityAwardState.EAAS_Taked;
				p.Cash += cash;
				s.Send(ProtoMessage.Build(METHODS.ID_LS2C_TakeDayPresent4ChargeAwardOK, id, activity, cash));
				break;
			}
			case METHODS.ID_C2LS_CntGiveCash:
			{
				m.ReadInt();
				int cash = m.ReadInt();
				string givefor = m.ReadString();
				if (cash <= 0)
				{
					s.Send(ProtoMessage.Build(METHODS.ID_LS2C_CntGiveCashFail, Err(6), cash, givefor));
					break;
				}
				p.Cash += cash;
				s.Send(ProtoMessage.Build(METHODS.ID_LS2C_CntGiveCashOK, cash, givefor, cash));
				break;
			}
			case METHODS.ID_C2BS_GetMyMailList:
			{
				int page = m.ReadInt();
				PtCntUserMailList list = new PtCntUserMailList();
				list.Items.AddRange(p.Mails);
				s.Send(ProtoMessage.Build(METHODS.ID_BS2C_GetMyMailListOK, page, list));
				break;
			}
			case METHODS.ID_C2BS_ReadMail:
			{
				int id = m.ReadInt();
				CntUserMailInfo mail = p.Mails.Find(x => x.MailID == id);
				if (mail != null)
					mail.IsReaded = 1;
				break;
			}
			case METHODS.ID_C2BS_DelMail:
			{
				int id = m.ReadInt();
				if (p.Mails.RemoveAll(x => x.MailID == id) > 0)
					s.Send(ProtoMessage.Build(METHODS.ID_BS2C_DelMailOK, id));
				else
					s.Send(ProtoMessage.Build(METHODS.ID_BS2C_DelMailFail, Err(7), id));
				break;
			}
			case METHODS.ID_C2BS_CleanMail:
				p.Mails.Clear();
				s.Send(ProtoMessage.Build(METHODS.ID_BS2C_CleanMailOK));
				break;
			case METHODS.ID_C2BS_GetMyFightReportList:
			{
				PtCntUserFightReportList list = new PtCntUserFightReportList();
				list.Items.AddRange(p.Reports);
				s.Send(ProtoMessage.Build(METHODS.ID_BS2C_GetMyFightReportListOK, list));
				break;
			}
			case METHODS.ID_C2RS_QuyTakeSpointAward:
			{
				int id = m.ReadInt();
				Guild guild = World.Guild(id);
				if (guild == null || p.GuildID != id)
				{
					s.Send(ProtoMessage.Build(METHODS.ID_RS2C_QuyTakeSpointAwardFail, Err(9), id));
					break;
				}
				byte canTake = (byte)(guild.SpointID != 0 && !p.GuildAwardTaken ? 1 : 0);
				s.Send(ProtoMessage.Build(METHODS.ID_RS2C_QuyTakeSpointAwardOK, id, canTake, guild.SpointID, guild.AwardRes, guild.AwardCash));
				break;
			}
			case METHODS.ID_C2RS_TakeSpointAward:
			{
				int id = m.ReadInt();
				Guild guild = World.Guild(id);
				if (guild == null || p.GuildID != id || guild.SpointID == 0 || p.GuildAwardTaken)
				{
					s.Send(ProtoMessage.Build(METHODS.ID_RS2C_TakeSpointAwardFail, Err(guild == null || p.GuildID != id ? 9 : 6), id));
					break;
				}
				p.GuildAwardTaken = true;
				p.Gold += guild.AwardRes;
				p.Crystal += guild.AwardRes;
				p.Cash += guild.AwardCash;
				s.Send(ProtoMessage.Build(METHODS.ID_RS2C_TakeSpointAwardOK, id, guild.AwardRes, guild.AwardCash));
				break;
			}
			case METHODS.ID_C2LS_FightRequest:
			{
				int id = m.ReadInt();
				Player enemy = World.Player(id);
				if (enemy == null)
				{
					s.Send(ProtoMessage.Build(METHODS.ID_LS2C_FightRequestFail, Err(8), id));
					break;
				}
				PtFightBaseInfo fight = new PtFightBaseInfo();
				fight.UserID = enemy.UserID;
				fight.RoleName = enemy.RoleName;
				fight.Builds = enemy.Builds;
				fight.Debris = enemy.Debris;
				fight.Beast = enemy.Beast;
				s.Send(ProtoMessage.Build(METHODS.ID_LS2C_FightRequestOK, fight));
				break;
			}
			}
		}

		static int VipAward(Player p)
		{
			CntUserBuildInfo castle = p.Builds.Find(b => b.BuildItemID == 1);
			return (castle == null ? 0 : castle.Level) * (p.Vip > 0 ? 5000 : 500);
		}

		static int PassDays(string param)
		{
			foreach (string pair in (param ?? "").Split(';'))
			{
				string[] kv = pair.Split('=');
				int days;
				if (kv.Length == 2 && kv[0].Trim() == "PassDays" && int.TryParse(kv[1], out days))
					return days;
			}
			return 0;
		}

		// All rows of a ranking, rank 1 first (only honour and guild honour have data).
		List<PtUserRankInfo> Ranking(int type)
		{
			List<PtUserRankInfo> rows = new List<PtUserRankInfo>();
			if (type == (int)EnumUserRankType.EURT_Honor)
			{
				List<Player> players = new List<Player>(World.Players);
				players.Sort((a, b) => a.Honor != b.Honor ? b.Honor.CompareTo(a.Honor) : a.UserID.CompareTo(b.UserID));
				foreach (Player p in players)
				{
					PtUserRankInfo row = new PtUserRankInfo();
					row.UserID = p.UserID;
					row.RankNo = rows.Count + 1;
					row.LastRankNo = p.LastRankNo;
					row.RoleName = p.RoleName;
					row.Level = p.Level;
					row.RankInt = p.Honor;
					row.Icon = p.Icon;
					row.Gender = p.Gender;
					rows.Add(row);
				}
			}
			else if (type == (int)EnumUserRankType.EURT_GuildHonor)
			{
				List<Guild> guilds = new List<Guild>(World.Guilds);
				guilds.Sort((a, b) => a.Honor != b.Honor ? b.Honor.CompareTo(a.Honor) : a.ID.CompareTo(b.ID));
				foreach (Guild g in guilds)
				{
					PtUserRankInfo row = new PtUserRankInfo();
					row.UserID = g.ID;
					row.RankNo = rows.Count + 1;
					row.RoleName = g.Name;
					row.Level = g.Level;
					row.RankInt = g.Honor;
					row.Icon = g.Members;
					row.Gender = g.Flag;
					rows.Add(row);
				}
			}
			return rows;
		}

		// Buys gold or crystal with cash: pays and answers OK, giving what is bought, or answers Fail.
		int CashBuy(Session s, Player p, ProtoReader m, int perCash, short okID, short failID)
		{
			int num = m.ReadInt();
			string callfor = m.ReadString();
			int cost = (int)Math.Ceiling(num / (double)perCash);
			if (p.Cash < cost)
			{
				s.Send(ProtoMessage.Build(failID, Err(3), num, callfor));
				return 0;
			}
			p.Cash -= cost;
			s.Send(ProtoMessage.Build(okID, num, callfor, num, 1, (byte)0, cost));
			return num;
		}

		// The player's rank (guild ranking: the player's guild), 0 when not ranked.
		static int MyRank(Player p, int type, List<PtUserRankInfo> ranks)
		{
			int id = type == (int)EnumUserRankType.EURT_GuildHonor ? p.GuildID : p.UserID;
			if (id == 0)
				return 0;
			int i = ranks.FindIndex(r => r.UserID == id);
			return i + 1;
		}

		// The rows of ranks from..to that exist.
		static PtUserRankList Ranks(List<PtUserRankInfo> ranks, int from, int to)
		{
			PtUserRankList list = new PtUserRankList();
			for (int r = Math.Max(1, from); r <= Math.Min(ranks.Count, to); r++)
				list.Items.Add(ranks[r - 1]);
			return list;
		}
	}
}
