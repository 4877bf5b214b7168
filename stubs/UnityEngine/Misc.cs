// Stand-in for the Unity engine (UnityEngine): static services, assets and simple components.
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
	public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android }

	public enum SystemLanguage { Chinese, English, French, German, Japanese, Korean, Unknown }

	public enum PlayMode { StopSameLayer, StopAll }

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute
	{
	}

	public static class Time
	{
		public static float deltaTime;
		public static float time;
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.Out.WriteLine(message);
		public static void LogWarning(object message) => Console.Out.WriteLine("Warning: " + message);
		public static void LogError(object message) => Console.Out.WriteLine("Error: " + message);
	}

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.WindowsPlayer;
		public static SystemLanguage systemLanguage = SystemLanguage.Chinese;
		public static string RequestedLevel;
		public static string OpenedURL;

		public static void LoadLevel(string name)
		{
			// Only records the name for the caller to read; Unity would load that scene.
			RequestedLevel = name;
		}

		public static void OpenURL(string url)
		{
			OpenedURL = url;
			Debug.Log("OpenURL " + url);
		}
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only in this dictionary for the life of the process and Save does nothing,
		/// whereas Unity's PlayerPrefs keep them on disk between runs.
		/// </summary>
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static bool HasKey(string key) => values.ContainsKey(key);
		public static string GetString(string key) => GetString(key, "");
		public static string GetString(string key, string defaultValue) => values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
		public static void SetString(string key, string value) => values[key] = value;
		public static int GetInt(string key) => GetInt(key, 0);
		public static int GetInt(string key, int defaultValue) => values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
		public static void SetInt(string key, int value) => values[key] = value;
		public static float GetFloat(string key) => GetFloat(key, 0);
		public static float GetFloat(string key, float defaultValue) => values.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
		public static void SetFloat(string key, float value) => values[key] = value;
		public static void DeleteKey(string key) => values.Remove(key);
		public static void DeleteAll() => values.Clear();
		public static void Save()
		{
		}
	}

	public static class SystemInfo
	{
		public static string deviceUniqueIdentifier = Convert.ToHexString(SHA1.HashData(Encoding.UTF8.GetBytes(Environment.MachineName))).ToLowerInvariant();
	}

	public class TextAsset : Object
	{
		public string text;
	}

	public class Resources
	{
		static string Root => Path.Combine(AppContext.BaseDirectory, "Resources");

		public static Object Load(string path)
		{
			// Only XML files under a Resources folder beside the program are read, always as a
			// TextAsset; Unity loads any asset type.
			string file = Path.Combine(Root, path + ".xml");
			return File.Exists(file) ? Read(file) : null;
		}

		public static Object[] LoadAll(string path)
		{
			string dir = Path.Combine(Root, path);
			if (!Directory.Exists(dir))
			{
				return new Object[0];
			}
			string[] files = Directory.GetFiles(dir, "*.xml");
			Array.Sort(files, StringComparer.Ordinal);
			return Array.ConvertAll(files, f => (Object)Read(f));
		}

		static TextAsset Read(string file)
		{
			return new TextAsset { name = Path.GetFileNameWithoutExtension(file), text = File.ReadAllText(file) };
		}
	}

	public class AudioClip : Object
	{
		public AudioClip(string name)
		{
			this.name = name;
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool mute;
		public float volume = 1;
		public bool loop;
		public bool isPlaying;
		public AudioClip lastPlayedOneShot;

		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
		public void PlayOneShot(AudioClip clip) => lastPlayedOneShot = clip;
	}

	public class Animation : Behaviour
	{
		// Clip playing: "" for the default clip, null when stopped.
		public string playing;

		public bool isPlaying => playing != null;

		public bool Play()
		{
			playing = "";
			return true;
		}

		public bool Play(string name)
		{
			playing = name;
			return true;
		}

		public bool Play(string name, PlayMode mode) => Play(name);
		public void Stop() => playing = null;
		public bool IsPlaying(string name) => playing == name;
	}

	public class Camera : Behaviour
	{
		/// <summary>
		/// A plain offset by the camera's position, with none of the projection Unity applies.
		/// </summary>
		public Vector3 WorldToScreenPoint(Vector3 p) => p - transform.position;
		public Vector3 ScreenToWorldPoint(Vector3 p) => p + transform.position;
	}

	public class BoxCollider : Component
	{
		public Vector3 size;
		public Vector3 center;
	}
}
