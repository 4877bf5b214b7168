using System;
using System.Collections.Generic;
using UnityEngine;

public static class HelperTool
{
	// 240 -> "04:00"
	public static string IntSecondsToString(int seconds)
	{
		return string.Format("{0:D2}:{1:D2}", seconds / 60, seconds % 60);
	}

	// The two largest units: "1d 2h", "2h 5m", "5m 3s", "3s".
	public static string IntSecondsToDHString(int seconds)
	{
		if (seconds >= 86400)
			return (seconds / 86400) + "d " + (seconds % 86400 / 3600) + "h";
		if (seconds >= 3600)
			return (seconds / 3600) + "h " + (seconds % 3600 / 60) + "m";
		if (seconds >= 60)
			return (seconds / 60) + "m " + (seconds % 60) + "s";
		return seconds + "s";
	}

	public static int Ceil(double value)
	{
		return (int)Math.Ceiling(value);
	}

	public static Transform FindChildTransform(this IEnumerable<Transform> list, string name)
	{
		foreach (Transform t in list)
		{
			if (t.name == name)
				return t;
		}
		return null;
	}

	// The transform itself and all below it.
	public static List<Transform> GetChildrenTransform(this Transform transform, bool includeInactive)
	{
		return new List<Transform>(transform.GetComponentsInChildren<Transform>(includeInactive));
	}

	// A copy of the template that keeps the template's name.
	public static GameObject InstanceObject(GameObject template)
	{
		GameObject clone = (GameObject)UnityEngine.Object.Instantiate(template);
		clone.name = template.name;
		return clone;
	}

	public static void PlaySound(AudioClip clip)
	{
		MusicManager.instance.PlaySound(clip);
	}
}
