using System.Collections.Generic;

/// <summary>
/// The texts of the chosen language, by text id (Xml/Language_CN or Xml/Language_EN).
/// </summary>
public class LanguageConfig
{
	public enum ELanguage
	{
		China,
		English
	}

	static Dictionary<int, string> sTexts = new Dictionary<int, string>();

	public static void LoadXML(ELanguage language)
	{
		Dictionary<int, string> texts = new Dictionary<int, string>();
		foreach (System.Xml.XmlElement row in ConfigReader.Rows(language == ELanguage.China ? "Xml/Language_CN" : "Xml/Language_EN"))
			texts[int.Parse(row.GetAttribute("ID"))] = row.GetAttribute("Text").Replace("\\n", "\n");
		sTexts = texts;
	}

	// An id the file lacks gives an empty text.
	public static string GetText(int id)
	{
		string text;
		return sTexts.TryGetValue(id, out text) ? text : string.Empty;
	}
}
