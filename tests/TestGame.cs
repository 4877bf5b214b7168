using System;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A fresh game for each test: the engine, the device's settings and the game's singletons are
/// reset (a real run has one of each), then the host starts the server stand-in and the scenes.
/// </summary>
public class TestGame : IDisposable
{
	public readonly Host Host = new Host();

	public TestGame() : this(VERSION_TYPE.ANDROID)
	{
	}

	public TestGame(VERSION_TYPE version)
	{
		ResetAll();
		Host.Start(version);
	}

	public static void ResetAll()
	{
		Engine.Reset();
		PlayerPrefs.DeleteAll();
		Application.platform = RuntimePlatform.WindowsPlayer;
		Application.OpenedURL = null;
		AndroidJavaObject.Calls.Clear();
		ResetSingletons();
	}

	// Every "static X sInstance"-like field of the game's classes.
	public static void ResetSingletons()
	{
		foreach (Type t in typeof(UIMain).Assembly.GetTypes())
		{
			foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public))
			{
				if (f.FieldType == t && !f.IsLiteral && !f.IsInitOnly)
					f.SetValue(null, null);
			}
		}
	}

	public GameServer.World World
	{
		get { return Host.Server.World; }
	}

	public void Type(string input, string text)
	{
		Host.Call(input, "OnInput", text);
	}

	public static void SetInput(string input, string text)
	{
		Host.Find(input).GetComponent<UIInput>().text = text;
	}

	public void LoginHero()
	{
		Host.Click("OtherAccounts");
		Type("LoginEmailInput", "hero@game.com");
		Type("LoginPasswordInput", "123456");
		Host.Click("UserLoginOKBtn");
	}

	public static string Text(string path)
	{
		return Host.Find(path).GetComponent<UILabel>().text;
	}

	public static string Sprite(string path)
	{
		return Host.Find(path).GetComponent<UISprite>().spriteName;
	}

	public void Dispose()
	{
		Host.Dispose();
	}
}
