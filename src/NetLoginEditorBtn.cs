/*
 * Forwards clicks on this object to UIMain's NetLoginEditorBtn handler.
 */
using UnityEngine;

public class NetLoginEditorBtn : MonoBehaviour
{
	void OnClick()
	{
		UIMain.instance.NetLoginEditorBtn ();
	}
}
