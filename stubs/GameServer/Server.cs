// Part of the stand-in for the game server (not a game server: one small in-memory world).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Web;
using System.Xml.Linq;
using dataprotocol;
using protocol;

namespace GameServer
{
	/// <summary>
	/// One connection; after a login it belongs to one player.
	/// </summary>
	class Session
	{
		public TcpClient Client;
		public NetworkStream Stream;
		public Account Account;
		public Player Player;

		// Called under the world lock only, so writes never interleave.
		public void Send(byte[] data)
		{
			try
			{
				byte[] frame = new byte[data.Length + 4];
				BitConverter.GetBytes(data.Length).CopyTo(frame, 0);
				data.CopyTo(frame, 4);
				Stream.Write(frame, 0, frame.Length);
			}
			catch (Exception)
			{
				// The client went away; its reading thread ends the session.
			}
		}
	}

	/// <summary>
	/// Listens on 127.0.0.1 (TCP for the game messages, HTTP for the web pages) and answers every
	/// request from the world, under one lock on it.
	/// </summary>
	public partial class Server : IDisposable
	{
		public World World;
		public bool AllowEnter = true;
		public int Port;
		public int HttpPort;
		public string HttpUrl;
		// Requests read so far, and those answered: equal when the server has nothing in hand.
		public long Received;
		public long Handled;

		TcpListener mListener;
		HttpListener mHttp;
		readonly List<Session> mSessions = new List<Session>();
		readonly Dictionary<string, int> mPaidReceipts = new Dictionary<string, int>();
		readonly HashSet<string> mUsedReceipts = new HashSet<string>();
		int mTransactions;

		public Server() : this(Path.Combine(Path.GetDirectoryName(typeof(Server).Assembly.Location), "world.xml"))
		{
		}

		public Server(string worldPath)
		{
			World = World.Load(worldPath);
		}

		public void Start()
		{
			mListener = new TcpListener(IPAddress.Loopback, 0);
			mListener.Start();
			Port = ((IPEndPoint)mListener.LocalEndpoint).Port;
			for (int tries = 0; mHttp == null; tries++)
			{
				TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
				probe.Start();
				int port = ((IPEndPoint)probe.LocalEndpoint).Port;
				probe.Stop();
				HttpListener http = new HttpListener();
				http.Prefixes.Add("http://127.0.0.1:" + port + "/");
				try
				{
					http.Start();
					mHttp = http;
					HttpPort = port;
				}
				catch (HttpListenerException)
				{
					if (tries >= 5)
						throw;
				}
			}
			HttpUrl = "http://127.0.0.1:" + HttpPort + "/";
			Background(AcceptLoop);
			Background(HttpLoop);
		}

		static void Background(ThreadStart run)
		{
			Thread thread = new Thread(run);
			thread.IsBackground = true;
			thread.Start();
		}

		public void Dispose()
		{
			if (mListener != null)
				mListener.Stop();
			if (mHttp != null)
				mHttp.Close();
			lock (World)
			{
				foreach (Session s in mSessions)
					s.Client.Close();
				mSessions.Clear();
			}
		}

		void AcceptLoop()
		{
			try
			{
				while (true)
				{
					TcpClient client = mListener.AcceptTcpClient();
					client.NoDelay = true;
					Session s = new Session();
					s.Client = client;
					s.Stream = client.GetStream();
					lock (World)
						mSessions.Add(s);
					Background(() => ReadLoop(s));
				}
			}
			catch (Exception)
			{
				// Stopped.
			}
		}

		void ReadLoop(Session s)
		{
			BinaryReader reader = new BinaryReader(s.Stream);
			try
			{
				while (true)
				{
					byte[] msg = reader.ReadBytes(reader.ReadInt32());
					Interlocked.Increment(ref Received);
					lock (World)
						Handle(s, new ProtoReader(msg));
					Interlocked.Increment(ref Handled);
				}
			}
			catch (Exception)
			{
				// The connection was closed.
			}
			lock (World)
				mSessions.Remove(s);
			s.Client.Close();
		}

		void HttpLoop()
		{
			try
			{
				while (true)
				{
					HttpListenerContext context = mHttp.GetContext();
					Interlocked.Increment(ref Received);
					string body = null;
					lock (World)
						body = Page(context.Request);
					Interlocked.Increment(ref Handled);
					HttpListenerResponse response = context.Response;
					if (body == null)
						response.StatusCode = 404;
					else
					{
						byte[] data = Encoding.UTF8.GetBytes(body);
						response.ContentType = body.StartsWith("<") ? "text/xml; charset=utf-8" : "text/plain; charset=utf-8";
						response.ContentLength64 = data.Length;
						response.OutputStream.Write(data, 0, data.Length);
					}
					response.Close();
				}
			}
			catch (Exception)
			{
				// Stopped.
			}
		}

		// The text of a page, or null for 404.
		string Page(HttpListenerRequest request)
		{
			string path = request.Url.AbsolutePath;
			if (request.HttpMethod == "POST" && path == "/findpassword")
			{
				string form = new StreamReader(request.InputStream, Encoding.UTF8).ReadToEnd();
				string email = HttpUtility.ParseQueryString(form)["Account"];
				return World.Accounts.Exists(a => a.Email != null && a.Email == email) ? "1" : "0";
			}
			if (request.HttpMethod != "GET")
				return null;
			if (path == "/moregame/version")
				return World.MoreGameVersion;
			if (path == "/moregame/list")
				return World.MoreGameXml.Replace("{http}", HttpUrl);
			if (path == "/moregame/help")
				return new XElement("root", new XAttribute("Help", World.MoreGameHelp)).ToString();
			return null;
		}

		public void MarkReceiptPaid(string receipt, int cash)
		{
			lock (World)
				mPaidReceipts[receipt] = cash;
		}

		public void SendWebPurchase(int userID, int cash)
		{
			lock (World)
			{
				Player player = World.Player(userID);
				if (player == null)
					return;
				player.Cash += cash;
				SendTo(userID, ProtoMessage.Build(METHODS.ID_LS2C_BuyCashOnWebOK, cash));
			}
		}

		public void SendNewMail(int userID, CntUserMailInfo mail)
		{
			lock (World)
			{
				Player player = World.Player(userID);
				if (player == null)
					return;
				int id = 0;
				foreach (Player p in World.Players)
				{
					foreach (CntUserMailInfo m in p.Mails)
						id = Math.Max(id, m.MailID);
				}
				mail.MailID = id + 1;
				player.Mails.Add(mail);
				SendTo(userID, ProtoMessage.Build(METHODS.ID_BS2C_HasReceiveOneMail, mail));
			}
		}

		void SendTo(int userID, byte[] data)
		{
			foreach (Session s in mSessions)
			{
				if (s.Player != null && s.Player.UserID == userID)
					s.Send(data);
			}
		}
	}
}
