/*
 * Loads a list of games from remote XML and passes it to an Android Java manager object. Init
 * first reads a remote version string, then either downloads the list XML when that version is new
 * or reads the copy cached in PlayerPrefs; both downloads block until they finish. Each entry's
 * text attributes are chosen for the device language, the entry matching SELF_URL is sent together
 * with its help text, and the rest go to the recommended or normal lists. On other platforms the
 * XML is still fetched, parsed and cached, but nothing is forwarded.
 */
using UnityEngine;
using System;
using System.Net;
using System.Xml;
using System.Text;

public class MoreGameApi
{
	/// <summary>
	/// One entry's attribute values, each already chosen for the current language by GetString.
	/// </summary>
	class GameInfo
	{
		public string Url;
		public string Package;
		public string Icon;
		public string Name;
		public string Desc;
		public string IosDownloadPath;
		public string AndroidDownloadPath;
		public string CommunityPath;
		public string HelpVersion;
		public string HelpPath;
		public string MailPath;
	}

	/// <summary>
	/// When true, both the list and the help are downloaded even if the cached version matches.
	/// </summary>
	static readonly bool ALWAYS_DOWNLOAD = false;
	static readonly string SELF_URL = "Lonfuncok201210";

	public static string XML_ADDR = "www.baidu.com";
	public static string VERSION_ADDR = "www.baidu.com";
	
	static readonly string XML_KEY = "MoreGame_Xml";
	static readonly string XML_VERSION_KEY = "MoreGame_XmlVersion";

	static readonly string HELP_KEY = "MoreGame_Help";
	static readonly string HELP_VERSION_KEY = "MoreGame_HelpVersion";

	static bool sIsNewVersion = false;
	static bool sShouldHidden = false;
	/// <summary>
	/// sVersion is the version string just downloaded; it reaches PlayerPrefs only together with a
	/// list that parsed. sLanguage is the suffix GetString appends to attribute names.
	/// </summary>
	static string sVersion;
	static string sLanguage;

	/// <summary>
	/// True when the downloaded version differs from the one cached (or none was cached).
	/// </summary>
	public static bool IsNewVersion
	{
		get
		{
			return sIsNewVersion;
		}
	}

	/// <summary>
	/// True when the version could not be downloaded.
	/// </summary>
	public static bool ShouldHidden
	{
		get
		{
			return sShouldHidden;
		}
	}

	/// <summary>
	/// Created only on Android, and every call into it is guarded by the same platform check.
	/// </summary>
	static AndroidJavaObject mMoreGameManager;

	public static void Init()
	{
		sIsNewVersion = false;
		sShouldHidden = false;
		// A Traditional Chinese locale gives "TraditionChinese"; anything else takes Unity's
		// SystemLanguage name, such as "English".
		if(IsTraditionChinese())
		{
			sLanguage = "TraditionChinese";
		}
		else
		{
			sLanguage = Application.systemLanguage.ToString();
		}

		if(Application.platform == RuntimePlatform.Android)
		{
			mMoreGameManager = new AndroidJavaObject("com.solrotor.MoreGame.MoreGameManager");
			mMoreGameManager.Call("Init");
		}

		// The version must be fetched first, because DownloadData reads the sShouldHidden,
		// sIsNewVersion and sVersion values it sets.
		DownloadVersionData();
		DownloadData();
	}

	static bool IsTraditionChinese()
	{
		if(Application.platform == RuntimePlatform.Android)
		{
			using(AndroidJavaClass locale = new AndroidJavaClass("java.util.Locale"))
			{
				using(AndroidJavaObject localeVar = locale.CallStatic<AndroidJavaObject>("getDefault"))
				{
					string tag = localeVar.Call<string>("toString");
					// Locale.toString gives the language_COUNTRY form, and only the exact tag
					// zh_TW matches.
					return tag == "zh_TW";
				}
			}
		}
		return false;
	}

	public static void Open()
	{
		// Opening clears IsNewVersion for the rest of the session.
		sIsNewVersion = false;
		if(Application.platform == RuntimePlatform.Android)
		{
			mMoreGameManager.Call("Open");
		}
	}

	static void DownloadVersionData()
	{
		try
		{
			WebClient client = new WebClient();
			byte[] download = client.DownloadData(VERSION_ADDR);
			string ver = Encoding.UTF8.GetString(download);
			if(PlayerPrefs.HasKey(XML_VERSION_KEY))
			{
				// The new version is saved with the XML it names, so a failed fetch is retried on
				// the next launch.
				sIsNewVersion = (ver != PlayerPrefs.GetString(XML_VERSION_KEY));
			}
			else
			{
				sIsNewVersion = true;
			}
			sVersion = ver;
		}
		catch(Exception e)
		{
			// Any failure here, network errors included, makes DownloadData skip all its work.
			sShouldHidden = true;
			Debug.LogWarning(string.Format("LoadPath:{0}, Error:{1}", VERSION_ADDR, e.Message));
		}
	}

	static void DownloadData()
	{
		if(sShouldHidden)
		{
			return;
		}
		string xmlString = string.Empty;
		//remote
		if(sIsNewVersion || ALWAYS_DOWNLOAD)
		{
			try
			{
				WebClient client = new WebClient();
				byte[] download = client.DownloadData(XML_ADDR);
				xmlString = Encoding.UTF8.GetString(download);
			}
			catch(Exception e)
			{
				Debug.LogWarning(string.Format("LoadPath:{0}, Error:{1}", XML_ADDR, e.Message));
			}
		}
		//local
		else
		{
			// This branch is reached only when the stored version matches, and that version is
			// only ever stored together with this XML.
			xmlString = PlayerPrefs.GetString(XML_KEY);
		}

		try
		{
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			doc.LoadXml(xmlString);
			// A missing root, Language, Recommends or Normals element yields null, and the
			// resulting exception lands in the catch below; entries already forwarded by then stay
			// forwarded.
			XmlElement root = doc["root"];

			XmlElement language = root["Language"];
			string title = GetString(language, "Title");
			string close = GetString(language, "Close");
			string recommend = GetString(language, "Recommend");
			string current = GetString(language, "Current");
			string have = GetString(language, "Have");
			string notHave = GetString(language, "NotHave");
			string download = GetString(language, "Download");
			string open = GetString(language, "Open");
			string community = GetString(language, "Community");
			string help = GetString(language, "Help");
			string mail = GetString(language, "Mail");
			SetLanguageData(title, close, recommend, current, have, notHave, download, open, community, help, mail);

			XmlElement beRecommends = root["Recommends"];
			// SelectNodes("*") returns only element children, in document order; in either
			// section, an entry whose Url equals SELF_URL goes to AddSelfData.
			foreach(XmlElement gameNode in beRecommends.SelectNodes("*"))
			{
				GameInfo info = GetGameInfo(gameNode);
				if(info.Url == SELF_URL)
				{
					AddSelfData(info);
				}
				else
				{
					AddRecommendData(info);
				}
			}
			
			XmlElement normals = root["Normals"];
			foreach(XmlElement gameNode in normals.SelectNodes("*"))
			{
				GameInfo info = GetGameInfo(gameNode);
				if(info.Url == SELF_URL)
				{
					AddSelfData(info);
				}
				else
				{
					AddNormalData(info);
				}
			}

			// The cache and its version are written only after the whole document parses and is
			// forwarded.
			PlayerPrefs.SetString(XML_KEY, xmlString);
			PlayerPrefs.SetString(XML_VERSION_KEY, sVersion);
		}
		catch(Exception e)
		{
			Debug.LogWarning(string.Format("LoadXml:{0}, Error:{1}", xmlString, e.Message));
		}
	}

	static string GetHelp(string version, string path)
	{
		bool isRemote = true;
		// On a first run the version key is missing, so help is downloaded; the version is stored
		// with the help it names, as the list's version is.
		if(PlayerPrefs.HasKey(HELP_VERSION_KEY))
		{
			// The help is downloaded when its version differs from the stored one or none is
			// stored yet; otherwise the cached copy is used.
			isRemote = version != PlayerPrefs.GetString(HELP_VERSION_KEY);
		}

		string xml = string.Empty;
		if(isRemote || ALWAYS_DOWNLOAD)
		{
			try
			{
				WebClient client = new WebClient();
				byte[] download = client.DownloadData(path);
				xml = Encoding.UTF8.GetString(download);
			}
			catch(Exception e)
			{
				Debug.LogWarning(string.Format("LoadPath:{0}, Error:{1}", path, e.Message));
			}
		}
		else
		{
			xml = PlayerPrefs.GetString(HELP_KEY);
			Debug.Log("xml:" + xml);
		}

		try
		{
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			doc.LoadXml(xml);
			XmlElement root = doc["root"];
			// Only a successful parse, from either source, rewrites the cache; any failure returns
			// an empty string and leaves the cache untouched.
			PlayerPrefs.SetString(HELP_KEY, xml);
			PlayerPrefs.SetString(HELP_VERSION_KEY, version);
			// The help text is the root's Help attribute, chosen for the language like every other
			// value.
			return GetString(root, "Help");
		}
		catch(Exception e)
		{
			Debug.LogWarning(string.Format("LoadXml:{0}, Error:{1}", xml, e.Message));
		}
		return string.Empty;
	}

	static void ClearData()
	{
	}

	static GameInfo GetGameInfo(XmlElement node)
	{
		GameInfo info = new GameInfo();
		info.Url = GetString(node, "Url");
		info.Package = GetString(node, "Package");
		info.Icon = GetString(node, "Icon");
		info.Name = GetString(node, "Name");
		info.Desc = GetString(node, "Desc");
		info.CommunityPath = GetString(node, "CommunityPath");
		info.IosDownloadPath = GetString(node, "IosDownloadPath");
		info.AndroidDownloadPath = GetString(node, "AndroidDownloadPath");
		info.HelpVersion = GetString(node, "HelpVersion");
		info.HelpPath = GetString(node, "HelpPath");
		info.MailPath = GetString(node, "MailPath");
		return info;
	}

	static string GetString(XmlElement node, string attribute)
	{
		// With sLanguage "English" and attribute "Name", this returns Name_English when present
		// and otherwise Name; GetAttribute returns an empty string when neither exists.
		string languageName = attribute + "_" + sLanguage;
		if(node.HasAttribute(languageName))
		{
			return node.GetAttribute(languageName);
		}
		return node.GetAttribute(attribute);
	}

	static void SetLanguageData(string title, string close, string recommend, string current, string have, string notHave, string download, string open, string community, string help, string mail)
	{
		if(Application.platform == RuntimePlatform.Android)
		{
			mMoreGameManager.Call("SetLanguageData", title, close, recommend, current, have, notHave, download, open, community, help, mail);
		}
	}

	static void AddSelfData(GameInfo info)
	{
		// The help is fetched on every platform, although only Android receives it.
		string helpInfo = GetHelp(info.HelpVersion, info.HelpPath);
		if(Application.platform == RuntimePlatform.Android)
		{
			mMoreGameManager.Call("AddSelfData", info.Icon, info.Name, info.Desc, info.CommunityPath, helpInfo, info.MailPath);
		}
	}

	static void AddRecommendData(GameInfo info)
	{
		if(Application.platform == RuntimePlatform.Android)
		{
			// On Android, entries without a Package are skipped.
			if(string.IsNullOrEmpty(info.Package))
			{
				return;
			}
			mMoreGameManager.Call("AddRecommendData", info.Package, info.Icon, info.Name, info.Desc, info.AndroidDownloadPath, info.CommunityPath);
		}
	}

	static void AddNormalData(GameInfo info)
	{
		if(Application.platform == RuntimePlatform.Android)
		{
			if(string.IsNullOrEmpty(info.Package))
			{
				return;
			}
			mMoreGameManager.Call("AddNormalData", info.Package, info.Icon, info.Name, info.Desc, info.AndroidDownloadPath, info.CommunityPath);
		}
	}


}
