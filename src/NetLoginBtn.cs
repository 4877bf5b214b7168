/*
 * Forwards clicks on this object to UIMain's NetLoginBtnFunc handler.
 */
using UnityEngine;

public class NetLoginBtn : MonoBehaviour
{
	void OnClick()
	{
		UIMain.instance.NetLoginBtnFunc ();
	}
}
