using UnityEngine;

/// <summary>
/// Shows a button grey while it cannot be used.
/// </summary>
public class UIDisable : MonoBehaviour
{
	public bool isGray;

	public void ShowNormal()
	{
		isGray = false;
		Paint(new Color(1, 1, 1, 1));
	}

	public void ShowGrayScale()
	{
		isGray = true;
		Paint(new Color(0.5f, 0.5f, 0.5f, 1));
	}

	// The button's own sprite.
	protected virtual void Paint(Color color)
	{
		GetComponent<UIWidget>().color = color;
	}
}
