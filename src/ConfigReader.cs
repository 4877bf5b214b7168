using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml;
using UnityEngine;

/// <summary>
/// Reads the tables' XML (Resources/Xml/<name>.xml): one element per row under the root, the
/// columns as attributes.
/// </summary>
public static class ConfigReader
{
	public static List<XmlElement> Rows(string path)
	{
		List<XmlElement> rows = new List<XmlElement>();
		TextAsset asset = Resources.Load(path) as TextAsset;
		if (asset == null)
		{
			Debug.LogError("Missing table " + path);
			return rows;
		}
		XmlDocument doc = new XmlDocument();
		doc.XmlResolver = null;
		doc.LoadXml(asset.text);
		foreach (XmlNode node in doc.DocumentElement.ChildNodes)
		{
			if (node is XmlElement)
				rows.Add((XmlElement)node);
		}
		return rows;
	}

	/// <summary>
	/// Rows keyed by their ID column; each public field of a row is filled from the column of its
	/// name.
	/// </summary>
	public static Dictionary<int, T> Load<T>(string path) where T : new()
	{
		Dictionary<int, T> dict = new Dictionary<int, T>();
		foreach (XmlElement row in Rows(path))
			dict[int.Parse(row.GetAttribute("ID"))] = Row<T>(row);
		return dict;
	}

	public static T Row<T>(XmlElement row) where T : new()
	{
		T item = new T();
		foreach (FieldInfo f in typeof(T).GetFields())
		{
			if (row.HasAttribute(f.Name))
				f.SetValue(item, Convert.ChangeType(row.GetAttribute(f.Name), f.FieldType));
		}
		return item;
	}
}
