// The engine's part: builds a scene from its description (MainScene.txt), as Unity loads a scene.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;

public static class SceneBuilder
{
	static readonly Assembly[] Assemblies = { typeof(UIMain).Assembly, typeof(UILabel).Assembly, typeof(GameObject).Assembly, typeof(SceneBuilder).Assembly };

	public static void Build(IEnumerable<string> lines)
	{
		Dictionary<string, GameObject> byPath = new Dictionary<string, GameObject>();
		List<Action> links = new List<Action>();
		List<GameObject> inactive = new List<GameObject>();
		foreach (string raw in lines)
		{
			string line = raw.Trim();
			if (line.Length == 0 || line.StartsWith("#"))
				continue;
			int colon = line.IndexOf(" : ");
			string path = colon < 0 ? line : line.Substring(0, colon);
			string flags = "";
			int brace = path.IndexOf('{');
			if (brace >= 0)
			{
				flags = path.Substring(brace + 1, path.Length - brace - 2);
				path = path.Substring(0, brace);
			}
			GameObject go = Ensure(path, byPath);
			foreach (string flag in flags.Split(' ', StringSplitOptions.RemoveEmptyEntries))
			{
				if (flag == "!")
				{
					go.active = false;
					inactive.Add(go);
				}
				else if (flag[0] == '@')
					go.transform.localPosition = ParseVector(flag.Substring(1));
				else if (flag[0] == '*')
					go.transform.localScale = ParseVector(flag.Substring(1));
			}
			if (colon >= 0)
			{
				foreach (string spec in SplitTop(line.Substring(colon + 3)))
					AddComponent(go, spec, links);
			}
		}
		foreach (Action link in links)
			link();
		FillFields();
		foreach (GameObject go in inactive)
			go.SetActiveRecursively(false);
	}

	static GameObject Ensure(string path, Dictionary<string, GameObject> byPath)
	{
		GameObject go;
		if (byPath.TryGetValue(path, out go))
			return go;
		int slash = path.LastIndexOf('/');
		go = new GameObject(path.Substring(slash + 1));
		if (slash >= 0)
		{
			// A scene holds local positions: the new child sits at its parent's place.
			go.transform.parent = Ensure(path.Substring(0, slash), byPath).transform;
			go.transform.localPosition = Vector3.zero;
		}
		byPath[path] = go;
		return go;
	}

	static Vector3 ParseVector(string text)
	{
		string[] p = text.Split(',');
		return new Vector3(float.Parse(p[0], CultureInfo.InvariantCulture), float.Parse(p[1], CultureInfo.InvariantCulture), p.Length > 2 ? float.Parse(p[2], CultureInfo.InvariantCulture) : 0);
	}

	// Splits "A, B(x=1; y=2), C" at the commas outside brackets.
	static List<string> SplitTop(string text)
	{
		List<string> parts = new List<string>();
		int depth = 0;
		int start = 0;
		for (int i = 0; i < text.Length; i++)
		{
			if (text[i] == '(')
				depth++;
			else if (text[i] == ')')
				depth--;
			else if (text[i] == ',' && depth == 0)
			{
				parts.Add(text.Substring(start, i - start).Trim());
				start = i + 1;
			}
		}
		parts.Add(text.Substring(start).Trim());
		return parts;
	}

	static void AddComponent(GameObject go, string spec, List<Action> links)
	{
		int eq = spec.IndexOf('=');
		int paren = spec.IndexOf('(');
		string kind = eq >= 0 && (paren < 0 || eq < paren) ? spec.Substring(0, eq) : spec;
		string value = kind == spec ? null : spec.Substring(eq + 1);
		switch (kind)
		{
			case "Label":
				go.AddComponent<UILabel>().text = value;
				return;
			case "Sprite":
				go.AddComponent<UISprite>().spriteName = value;
				return;
			case "Sliced":
				go.AddComponent<UISlicedSprite>().spriteName = value;
				return;
			case "Text":
				go.AddComponent<UILabel>();
				go.AddComponent<TextLogicScript>().TextID = int.Parse(value);
				return;
			case "Input":
				GameObject label = new GameObject("Label");
				label.transform.parent = go.transform;
				label.AddComponent<UILabel>();
				go.AddComponent<UIInput>().label = label.GetComponent<UILabel>();
				return;
			case "Button":
				string[] target = value.Split('.');
				if (target[1].EndsWith("(parent)"))
				{
					CardButtonMessage card = go.AddComponent<CardButtonMessage>();
					card.functionName = target[1].Replace("(parent)", "");
					links.Add(() => card.target = Host.Find(target[0]));
					return;
				}
				UIButtonMessage button = go.AddComponent<UIButtonMessage>();
				button.functionName = target[1];
				links.Add(() => button.target = Host.Find(target[0]));
				return;
			case "Anim":
				go.AddComponent<Animation>();
				if (value != null)
				{
					ClipEndEvent clipEnd = go.AddComponent<ClipEndEvent>();
					string[] parts = value.Split('>');
					string[] call = parts[1].Split('.');
					clipEnd.clip = parts[0];
					clipEnd.passName = call[1].EndsWith("(name)");
					clipEnd.method = call[1].Replace("(name)", "");
					links.Add(() => clipEnd.target = Host.Find(call[0]));
				}
				return;
		}
		string typeName = paren >= 0 ? spec.Substring(0, paren) : spec;
		Component c = go.AddComponent(FindType(typeName));
		if (paren < 0)
			return;
		foreach (string binding in spec.Substring(paren + 1, spec.Length - paren - 2).Split(';'))
		{
			string[] kv = binding.Split('=');
			FieldInfo field = c.GetType().GetField(kv[0].Trim());
			string text = kv[1].Trim();
			links.Add(() => field.SetValue(c, FieldValue(field.FieldType, text)));
		}
	}

	static Type FindType(string name)
	{
		foreach (Assembly a in Assemblies)
		{
			foreach (Type t in a.GetTypes())
			{
				if (t.Name == name && typeof(Component).IsAssignableFrom(t))
					return t;
			}
		}
		throw new ArgumentException("No component type " + name);
	}

	// A field's value from its text: objects by path, lists as a|b|c, plain values as they are.
	static object FieldValue(Type type, string text)
	{
		Type element = ElementType(type);
		if (element != null)
		{
			List<GameObject> items = new List<GameObject>();
			foreach (string path in text.Split('|'))
				items.Add(Host.Find(path));
			return ListOf(type, element, items);
		}
		if (typeof(UnityEngine.Object).IsAssignableFrom(type))
			return As(Host.Find(text), type);
		return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
	}

	static Type ElementType(Type type)
	{
		if (type.IsArray)
			return type.GetElementType();
		if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			return type.GetGenericArguments()[0];
		return null;
	}

	static object ListOf(Type type, Type element, List<GameObject> items)
	{
		IList list = type.IsArray ? (IList)Array.CreateInstance(element, items.Count) : (IList)Activator.CreateInstance(type);
		for (int i = 0; i < items.Count; i++)
		{
			if (type.IsArray)
				list[i] = As(items[i], element);
			else
				list.Add(As(items[i], element));
		}
		return list;
	}

	static object As(GameObject go, Type type)
	{
		if (go == null || type == typeof(GameObject) || type == typeof(UnityEngine.Object))
			return go;
		return go.GetComponent(type);
	}

	/// <summary>
	/// Inspector fields of the game's components left empty are filled from the object of the
	/// field's name (its children for a list); an audio clip field gets a clip of its name.
	/// </summary>
	static void FillFields()
	{
		foreach (GameObject root in new List<GameObject>(Engine.Objects))
		{
			if (root.transform.parent != null)
				continue;
			foreach (Component c in root.GetComponentsInChildren<Component>(true))
			{
				if (c.GetType().Assembly != typeof(UIMain).Assembly)
					continue;
				foreach (FieldInfo field in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
				{
					object current = field.GetValue(c);
					Type element = ElementType(field.FieldType);
					if (field.FieldType == typeof(AudioClip) && current == null)
						field.SetValue(c, new AudioClip(field.Name));
					else if (element != null && typeof(UnityEngine.Object).IsAssignableFrom(element) && (current == null || ((IList)current).Count == 0))
					{
						GameObject holder = Named(c, field.Name);
						if (holder == null)
							continue;
						List<GameObject> items = new List<GameObject>();
						foreach (Transform child in holder.transform)
							items.Add(child.gameObject);
						field.SetValue(c, ListOf(field.FieldType, element, items));
					}
					else if (typeof(UnityEngine.Object).IsAssignableFrom(field.FieldType) && current == null)
					{
						GameObject found = Named(c, field.Name);
						if (found != null)
							field.SetValue(c, As(found, field.FieldType));
					}
				}
			}
		}
	}

	// The object of a name below the component, else anywhere ("Main_Camera" also as "Main Camera").
	static GameObject Named(Component c, string name)
	{
		Transform below = c.GetComponentsInChildren<Transform>(true).FindChildTransform(name);
		if (below != null)
			return below.gameObject;
		return Host.Find(name) ?? Host.Find(name.Replace('_', ' '));
	}
}

/// <summary>
/// Scene data of an animation clip's end event: once the clip plays, the engine ends it and calls
/// the method that the event names (with the object's name where the event passes it).
/// </summary>
public class ClipEndEvent : MonoBehaviour
{
	public string clip;
	public GameObject target;
	public string method;
	public bool passName;

	void Update()
	{
		Animation anim = GetComponent<Animation>();
		if (anim.playing == clip)
		{
			anim.Stop();
			target.SendMessage(method, passName ? name : null);
		}
	}
}

/// <summary>
/// Scene data of a button on a copied card: a click sends the card's name (the button's parent's)
/// to the target, as a claim by card wants it.
/// </summary>
public class CardButtonMessage : MonoBehaviour
{
	public GameObject target;
	public string functionName;

	void OnClick()
	{
		target.SendMessage(functionName, transform.parent.name);
	}
}

/// <summary>
/// The battle is the engine's part: this reports to PassManager what a battle would, the fight's
/// start and the share of the base destroyed, with that share of the base's loot.
/// </summary>
public class BattleStandIn : MonoBehaviour
{
	void Begin()
	{
		PassManager.instance.FightStart();
	}

	void Destroyed(int share)
	{
		GameData data = GameData.instance;
		PassManager.instance.FightReport((byte)share, data.TotalTuituGold * share / 100, data.TotalTuituCrystal * share / 100, data.TotalTuituMarrow * share / 100);
	}
}
