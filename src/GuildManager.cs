using UnityEngine;

public class GuildManager : MonoBehaviour
{
	static GuildManager sInstance;

	public static GuildManager instance
	{
		get
		{
			if (sInstance == null)
				sInstance = GameObject.Find("GuildManager").GetComponent<GuildManager>();
			return sInstance;
		}
	}

	// The guild flags, by a guild's flag number.
	public GameObject[] GuildFlag;

	void Awake()
	{
		sInstance = this;
	}
}
