/*
 * Each row class has public fields named after XML columns, and ConfigReader.Load fills them by
 * reflection. The static config classes keep the loaded tables for lookups. Some tables read
 * others: TaskConfig and ErrorInfoConfig take their texts from LanguageConfig, so the language
 * must be loaded first. Each LoadXML replaces its table outright, and a getter called before its
 * LoadXML reads a null dictionary.
 */
using System.Collections.Generic;
using System.Xml;

// The game's tables, loaded once by StartLoad. Each keeps its rows keyed by ID with the columns
// the code reads; a table whose columns nothing reads keeps its rows as they are.

public class BuildingItemInfo
{
	/// <summary>
	/// Field names must equal attribute names, since matching is by reflection. A column a row
	/// lacks leaves the field at 0, and a non-numeric value makes Convert.ChangeType throw.
	/// </summary>
	public int ID;
	public int NameID;
	public int Size;
}

public class DebrisItemInfo
{
	public int ID;
	public int NameID;
	public int Size;
	public int RemoveType;
	public int RemoveNum;
}

public class BuildingConfig
{
	public static Dictionary<int, BuildingItemInfo> BuildingDict;
	public static Dictionary<int, DebrisItemInfo> DebrisDict;

	public static void LoadXML(string buildingPath, string debrisPath)
	{
		// Both files are read again on every call, and each dictionary is replaced, not merged.
		BuildingDict = ConfigReader.Load<BuildingItemInfo>(buildingPath);
		DebrisDict = ConfigReader.Load<DebrisItemInfo>(debrisPath);
	}
}

/// <summary>
/// One level of one building: what reaching it costs (CostType 1 gold, 2 crystal, 3 cash) and what
/// it holds (a store's or mine's capacity, the barracks' or magic building's room).
/// </summary>
public class BuildingLevelInfo
{
	public int ID;
	public int BuildItemID;
	public int Level;
	public int CostType;
	public int CostNum;
	public int Capacity;
}

public class BuildingLevelConfig
{
	/// <summary>
	/// Keyed by building item and level together rather than by the row's ID column.
	/// </summary>
	static Dictionary<int, BuildingLevelInfo> sDict;

	public static void LoadXML(string path)
	{
		sDict = new Dictionary<int, BuildingLevelInfo>();
		// The key is buildItemID * 100 + level: building 3 at level 7 gives 307. Levels must stay
		// below 100, or building 3 level 100 (400) collides with building 4 level 0. When two rows
		// share a key, the later one wins.
		foreach (BuildingLevelInfo info in ConfigReader.Load<BuildingLevelInfo>(path).Values)
			sDict[info.BuildItemID * 100 + info.Level] = info;
	}

	// Null past the last level.
	public static BuildingLevelInfo GetInfo(int buildItemID, int level)
	{
		BuildingLevelInfo info;
		// On a miss TryGetValue leaves info null, which is how past-the-last-level is reported.
		sDict.TryGetValue(buildItemID * 100 + level, out info);
		return info;
	}
}

public class TroopBattleAttributeInfo
{
	public int ID;
	public int Population;
}

public class TroopBattleAttributeConfig
{
	public static Dictionary<int, TroopBattleAttributeInfo> Dict;

	public static void LoadXML(string path)
	{
		Dict = ConfigReader.Load<TroopBattleAttributeInfo>(path);
	}
}

public class TroopDescribeInfo
{
	public int ID;
	public string Icon;
}

public class TroopDescribeConfig
{
	static Dictionary<int, TroopDescribeInfo> sDict;

	public static void LoadXML(string path)
	{
		sDict = ConfigReader.Load<TroopDescribeInfo>(path);
	}

	public static TroopDescribeInfo GetInfo(int id)
	{
		// The indexer throws KeyNotFoundException for an unknown id, unlike the TryGetValue
		// getters.
		return sDict[id];
	}
}

public class RoleLevelInfo
{
	public int ID;
	public int Exp;
}

public class RoleLevelConfig
{
	static Dictionary<int, RoleLevelInfo> sDict;

	public static void LoadXML(string path)
	{
		sDict = ConfigReader.Load<RoleLevelInfo>(path);
	}

	// The experience that fills the given level.
	public static int Get_RoleLevelExpInfoByLevel(int level)
	{
		RoleLevelInfo info;
		// A level missing from the table gives 0 rather than an error.
		return sDict.TryGetValue(level, out info) ? info.Exp : 0;
	}
}

public class AttributeTableConfig
{
	/// <summary>
	/// Kept as raw elements in file order, with no key.
	/// </summary>
	public static List<XmlElement> Rows;

	public static void LoadXML(string path)
	{
		Rows = ConfigReader.Rows(path);
	}
}

public class MapInfo
{
	public int ID;
	public int Width;
	public int Height;
}

public class MapConfig
{
	public static Dictionary<int, MapInfo> Dict;

	public static void LoadXML(string path)
	{
		Dict = ConfigReader.Load<MapInfo>(path);
	}
}

public class BuildingLimitConfig
{
	public static List<XmlElement> Rows;

	public static void LoadXML(string path)
	{
		Rows = ConfigReader.Rows(path);
	}
}

public class WarProtectConfig
{
	public static List<XmlElement> Rows;

	public static void LoadXML(string path)
	{
		Rows = ConfigReader.Rows(path);
	}
}

public class TutorialConfig
{
	public static List<XmlElement> Rows;

	public static void LoadXML(string path)
	{
		Rows = ConfigReader.Rows(path);
	}
}

public class ResourceShopConfig
{
	public static List<XmlElement> Rows;

	public static void LoadXML(string path)
	{
		Rows = ConfigReader.Rows(path);
	}
}

public class TaskInfo
{
	public int ID;
	public int NameID;
	public int DesID;
	public string Name;
	public string Des;
}

public class TaskConfig
{
	public static Dictionary<int, TaskInfo> TaskDict;
	public static List<XmlElement> CondRows;
	public static List<XmlElement> AwardRows;

	public static void LoadXML(string taskPath, string condPath, string awardPath)
	{
		TaskDict = ConfigReader.Load<TaskInfo>(taskPath);
		CondRows = ConfigReader.Rows(condPath);
		AwardRows = ConfigReader.Rows(awardPath);
		// Fills the texts from whatever language is loaded now. After a language switch,
		// RefreshTaskInfo must be called again, or the old texts remain.
		RefreshTaskInfo();
	}

	// The task texts in the current language.
	public static void RefreshTaskInfo()
	{
		foreach (TaskInfo info in TaskDict.Values)
		{
			info.Name = LanguageConfig.GetText(info.NameID);
			info.Des = LanguageConfig.GetText(info.DesID);
		}
	}
}

public class TextIDInfo
{
	public int ID;
	public int TextID;
}

public class HelpConfig
{
	public static Dictionary<int, TextIDInfo> Dict;

	public static void LoadXML(string path)
	{
		Dict = ConfigReader.Load<TextIDInfo>(path);
	}
}

public class PromptMessageConfig
{
	public static List<XmlElement> Rows;

	public static void LoadXML(string path)
	{
		Rows = ConfigReader.Rows(path);
	}
}

public class MagicDescribeInfo
{
	public int ID;
	public string Icon;
}

public class MagicBattleAttributeInfo
{
	public int ID;
	public int Space;
}

public class MagicInfoConfig
{
	static Dictionary<int, MagicDescribeInfo> sDesDict;
	public static Dictionary<int, MagicBattleAttributeInfo> BattleDict;

	public static void LoadXML(string desPath, string battlePath)
	{
		sDesDict = ConfigReader.Load<MagicDescribeInfo>(desPath);
		BattleDict = ConfigReader.Load<MagicBattleAttributeInfo>(battlePath);
	}

	public static MagicDescribeInfo GetDesInfo(int id)
	{
		// Throws for an id the description table lacks.
		return sDesDict[id];
	}
}

public class ErrorInfoConfig
{
	static Dictionary<int, TextIDInfo> sDict;

	public static void LoadXML(string path)
	{
		sDict = ConfigReader.Load<TextIDInfo>(path);
	}

	// The text of a server error value; an unknown value gives its number.
	public static string GetError(int value)
	{
		TextIDInfo info;
		// A value of 5 with no row returns "5". A known row whose TextID lacks a text returns
		// GetText's empty string.
		return sDict.TryGetValue(value, out info) ? LanguageConfig.GetText(info.TextID) : value.ToString();
	}
}

public class GuildSpointInfo
{
	public int ID;
	public int NameID;
}

public class GuildSpointInfoConfig
{
	public static Dictionary<int, GuildSpointInfo> Dict;

	public static void LoadXML(string path)
	{
		Dict = ConfigReader.Load<GuildSpointInfo>(path);
	}
}

public class BeastDescribeInfo
{
	public int ID;
	public string Icon;
}

public class BeastBattleInfo
{
	public int ID;
	public int Name;
}

public class BeastConfig
{
	public static Dictionary<int, BeastDescribeInfo> BeastDescribeDict;
	public static Dictionary<int, BeastBattleInfo> BeastBattleInfoDict;

	public static void LoadXML(string describePath, string battlePath)
	{
		BeastDescribeDict = ConfigReader.Load<BeastDescribeInfo>(describePath);
		BeastBattleInfoDict = ConfigReader.Load<BeastBattleInfo>(battlePath);
	}
}
