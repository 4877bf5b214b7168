// The engine's part for the game: starts the server stand-in, boots, builds the main scene, runs
// frames and delivers the user's clicks.
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using UnityEngine;

public class Host : IDisposable
{
	public const float FrameTime = 1f / 30;

	public readonly GameServer.Server Server = new GameServer.Server();

	/// <summary>
	/// Starts the server stand-in, points the game's settings at it, boots and builds the main scene.
	/// </summary>
	public void Start(VERSION_TYPE version)
	{
		Server.Start();
		GameDefine.SERVER_HOST = "127.0.0.1";
		GameDefine.SERVER_PORT = Server.Port;
		GameDefine.LAST_GAME_FINDPASSWORD_PATH = Server.HttpUrl + "findpassword";
		MoreGameApi.VERSION_ADDR = Server.HttpUrl + "moregame/version";
		MoreGameApi.XML_ADDR = Server.HttpUrl + "moregame/list";
		GameDefine.VERSION = version;
		Boot();
		LoadMainScene();
	}

	// The boot scene: StartLoad with its logo, run until it asks for the main scene.
	public static GameObject BuildBootScene()
	{
		GameObject boot = new GameObject("StartLoad");
		GameObject logo = new GameObject("Logo");
		logo.active = false;
		logo.transform.parent = boot.transform;
		logo.AddComponent<UISprite>();
		logo.AddComponent<GameStartLogic>();
		boot.AddComponent<StartLoad>();
		return boot;
	}

	public void Boot()
	{
		Engine.Reset();
		BuildBootScene();
		for (int i = 0; i < 100 && Application.RequestedLevel != "TestScene"; i++)
			Engine.Frame(FrameTime);
	}

	public void LoadMainScene()
	{
		Engine.Reset();
		SceneBuilder.Build(File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "MainScene.txt")));
		Settle();
	}

	public void Frames(int n)
	{
		for (int i = 0; i < n; i++)
			Engine.Frame(FrameTime);
	}

	/// <summary>
	/// Runs frames until the server and the web requests have been quiet for a few of them, so the
	/// replies to what was sent have arrived and been handled.
	/// </summary>
	public void Settle()
	{
		long last = -1;
		for (int i = 0, quiet = 0; i < 1000 && quiet < 15; i++)
		{
			Engine.Frame(FrameTime);
			Thread.Sleep(5);
			long handled = Interlocked.Read(ref Server.Handled);
			quiet = handled == last && handled == Interlocked.Read(ref Server.Received) && WWW.Pending == 0 ? quiet + 1 : 0;
			last = handled;
		}
	}

	// An object by name (an active one first) or by path "Name/Child/...".
	public static GameObject Find(string path)
	{
		string[] parts = path.Split('/');
		GameObject root = null;
		foreach (GameObject go in Engine.Objects)
		{
			if (go.name == parts[0] && (root == null || go.active && !root.active))
				root = go;
		}
		if (root == null || parts.Length == 1)
			return root;
		Transform t = root.transform.Find(path.Substring(parts[0].Length + 1));
		return t != null ? t.gameObject : null;
	}

	// A tap reaches only a button on screen.
	public void Click(string name)
	{
		GameObject go = Find(name);
		if (go == null || !Shown(go.transform))
		{
			Console.WriteLine(name + " is not on screen");
			return;
		}
		go.SendMessage("OnClick");
		Settle();
	}

	/// <summary>
	/// Sends a message as an NGUI button or an animation event does; the argument is turned into
	/// the method's parameter (a number, an enum, a point "x,y", or an object by name).
	/// </summary>
	public void Call(string name, string method, string arg)
	{
		GameObject go = Find(name);
		object value = null;
		foreach (MonoBehaviour b in go.GetComponentsInChildren<MonoBehaviour>(true))
		{
			foreach (MethodInfo m in b.GetType().GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance))
			{
				if (b.gameObject == go && m.Name == method && m.GetParameters().Length == 1 && arg != null)
					value = Convert(arg, m.GetParameters()[0].ParameterType);
			}
		}
		go.SendMessage(method, value);
		Settle();
	}

	static object Convert(string arg, Type type)
	{
		if (type == typeof(string))
			return arg;
		if (type == typeof(GameObject))
			return Find(arg);
		if (typeof(Component).IsAssignableFrom(type))
			return Find(arg).GetComponent(type);
		if (type.IsEnum)
			return Enum.Parse(type, arg, true);
		if (type == typeof(Vector3))
		{
			string[] p = arg.Split(',');
			return new Vector3(float.Parse(p[0], CultureInfo.InvariantCulture), float.Parse(p[1], CultureInfo.InvariantCulture));
		}
		return System.Convert.ChangeType(arg, type, CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// The labels and sprites on screen under an object: active with all above them, and not moved
	/// off screen.
	/// </summary>
	public static string Show(string name)
	{
		GameObject root = Find(name);
		StringBuilder sb = new StringBuilder();
		foreach (UIWidget w in root.GetComponentsInChildren<UIWidget>(true))
		{
			if (!Shown(w.transform))
				continue;
			sb.Append(PathOf(w.transform, root.transform));
			if (w is UILabel)
				sb.Append(": ").AppendLine(((UILabel)w).text);
			else
				sb.Append(" [").Append(((UISprite)w).spriteName).AppendLine("]");
		}
		return sb.ToString();
	}

	static bool Shown(Transform t)
	{
		for (Transform up = t; up != null; up = up.parent)
		{
			if (!up.gameObject.active)
				return false;
		}
		return Mathf.Abs(t.position.x) < Screen.width && Mathf.Abs(t.position.y) < Screen.height;
	}

	static string PathOf(Transform t, Transform root)
	{
		return t == root || t.parent == null ? t.name : PathOf(t.parent, root) + "/" + t.name;
	}

	/// <summary>
	/// One command line: click, call, frame, show or quit. False on quit.
	/// </summary>
	public bool Execute(string line)
	{
		string[] parts = line.Trim().Split(' ', 2);
		string rest = parts.Length > 1 ? parts[1].Trim() : null;
		switch (parts[0])
		{
			case "click":
				Click(rest);
				break;
			case "call":
				string[] call = rest.Split(' ', 3);
				Call(call[0], call[1], call.Length > 2 ? call[2] : null);
				break;
			case "frame":
				Frames(rest == null ? 1 : int.Parse(rest));
				break;
			case "show":
				Console.Write(Show(rest));
				break;
			case "quit":
				return false;
			case "":
				break;
			default:
				Console.WriteLine("Commands: click <object>, call <object> <method> [arg], frame [n], show <object>, quit");
				break;
		}
		return true;
	}

	public void Dispose()
	{
		Engine.Reset();
		NetControl.netbase.Close();
		Server.Dispose();
	}
}
