/*
 * Forwards clicks to UIMain's PlayBackBtnFunc with this button's grandparent GameObject.
 */
using UnityEngine;

public class PlayBackBtn : MonoBehaviour
{
	void OnClick()
	{
		UIMain.instance.PlayBackBtnFunc(gameObject.transform.parent.parent.gameObject);
	}
}
