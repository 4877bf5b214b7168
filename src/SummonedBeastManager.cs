using UnityEngine;

public class SummonedBeastManager : MonoBehaviour
{
	static SummonedBeastManager sInstance;

	public static SummonedBeastManager instance
	{
		get
		{
			if (sInstance == null)
				sInstance = GameObject.Find("SummonedBeastManager").GetComponent<SummonedBeastManager>();
			return sInstance;
		}
	}

	// The icon backgrounds by rarity, the first for rarity 1.
	public GameObject[] BeastIconBac;

	void Awake()
	{
		sInstance = this;
	}
}
