/*
 * Places the camera on the look-at point's negative z side, CurCameraDis units away. ResetCamera
 * sets the point, RotaType and the distance. AddCameraDis and ReduceCameraDis change only the
 * distance. Each of the three calls Place, so the position follows every change.
 */
using UnityEngine;

/// <summary>
/// The main camera: it looks at a point from a distance.
/// </summary>
public class CameraControl : MonoBehaviour
{
	static CameraControl sInstance;

	public static CameraControl instance
	{
		get
		{
			if (sInstance == null)
				sInstance = GameObject.Find("Main Camera").GetComponent<CameraControl>();
			return sInstance;
		}
	}

	public float CurCameraDis = 500;
	public int RotaType;
	Vector3 mLookAt;

	void Awake()
	{
		sInstance = this;
	}

	public void AddCameraDis(float dis)
	{
		CurCameraDis += dis;
		Place();
	}

	public void ReduceCameraDis(float dis)
	{
		CurCameraDis -= dis;
		Place();
	}

	public void ResetCamera(Vector3 lookAt, int rotaType, float dis)
	{
		mLookAt = lookAt;
		RotaType = rotaType;
		CurCameraDis = dis;
		Place();
	}

	void Place()
	{
		// Only z is offset. A look-at point of (10, 0, 0) at distance 500 gives (10, 0, -500). A
		// distance below zero moves the camera to the point's positive z side.
		transform.localPosition = mLookAt + new Vector3(0, 0, -CurCameraDis);
	}
}
