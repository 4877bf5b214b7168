using UnityEngine;

/// <summary>
/// The grey look of a whole card (the daily reward cards): every widget below it.
/// </summary>
public class UIGrayscale2 : UIDisable
{
	protected override void Paint(Color color)
	{
		foreach (UIWidget w in GetComponentsInChildren<UIWidget>(true))
			w.color = color;
	}
}
