/*
 * Forwards clicks on this object to UIMain's NetLoginPanelCloseBtn handler.
 */
using UnityEngine;

public class NetLoginPanelCloseBtn : MonoBehaviour
{
	void OnClick()
	{
		UIMain.instance.NetLoginPanelCloseBtn ();
	}
}
