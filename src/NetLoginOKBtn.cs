/*
 * Forwards clicks on this object to UIMain's NetLoginOKBtn handler.
 */
using UnityEngine;

public class NetLoginOKBtn : MonoBehaviour
{
	void OnClick()
	{
		UIMain.instance.NetLoginOKBtn ();
	}
}
