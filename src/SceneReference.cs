/*
 * Gathers the scene objects the UI code needs (cameras, a panel, assigned objects and lists of
 * transforms) on one component that others reach through the static instance property; Start
 * caches its own object and transform and registers itself.
 */
using UnityEngine;
using System.Collections.Generic;

public class SceneReference : MonoBehaviour {
	
	private static SceneReference sInstance;
	
	[HideInInspector][SerializeField]public GameObject Self_GO;
	
	[HideInInspector][SerializeField]public Transform Self_TF;
	
	public UIPanel BuildingContainerPanel;
	
	public Camera Main_Camera;
	
	public Transform MainCa_TF;
	
	public Camera First_Camera;

	public Camera FirstCa_TF;
	
	public Object BuildingInfoLabel;
	
	public Object BuildingSlider;
	
	public Object TrainSoilder;
	
	public Object TitleCrystal;
	
	public Object TitleGold;
	
	public Object SourceNum;
	
	public Object TitleInfo;
	
	public List<Transform> TitleInfoList = new List<Transform>();
	
	public List<UILabel> TitleInfoLableList = new List<UILabel>();
	
	public List<Transform> BuildingLotList = new List<Transform>();
	
	public static SceneReference instance
	{
		get
		{
			// Until Start has run, the instance is found by the object name BuildingContainer, so
			// this component must sit on that object.
			if (sInstance == null)
				sInstance = GameObject.Find("BuildingContainer").GetComponent<SceneReference>();
			return sInstance;
		}
	}
	
	
	void Start()
	{
		/// <summary>
		/// Cached variable for the gameObject
		/// </summary>
		this.Self_GO = this.gameObject;
	
		/// <summary> 
		/// Cached variable for the transform 
		/// </summary>
		this.Self_TF = this.transform;
		
		sInstance = this;
	}
}
