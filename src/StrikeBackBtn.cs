/*
 * Forwards clicks to UIMain's StrikeBackBtn with this button's grandparent GameObject.
 */
using UnityEngine;

public class StrikeBackBtn : MonoBehaviour
{
	void OnClick()
	{
		UIMain.instance.StrikeBackBtn(gameObject.transform.parent.parent.gameObject);
	}
}
