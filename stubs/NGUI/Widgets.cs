// Replacement for the NGUI widgets: plain components holding their state.
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = new Color(1, 1, 1, 1);

	public float alpha
	{
		get => color.a;
		set => color.a = value;
	}

	/// <summary>
	/// Empty in this stub; NGUI's version resizes the widget to the pixel size of its sprite or
	/// texture.
	/// </summary>
	public virtual void MakePixelPerfect()
	{
	}
}

public class UISprite : UIWidget
{
	public string spriteName;
}

public class UISlicedSprite : UISprite
{
}

public class UILabel : UIWidget
{
	public string text = "";

	public int curLineCount => string.IsNullOrEmpty(text) ? 1 : text.Split('\n').Length;
}

public class UIPanel : MonoBehaviour
{
	public List<UIWidget> widgets = new List<UIWidget>();
	public Vector4 clipRange;
	public int refreshCount;

	public void AddWidget(UIWidget w)
	{
		if (!widgets.Contains(w))
		{
			widgets.Add(w);
		}
	}

	public void RemoveWidget(UIWidget w) => widgets.Remove(w);
	public void Refresh() => refreshCount++;
}

public class UIInput : MonoBehaviour
{
	public UILabel label;

	public string text
	{
		get => label.text;
		set => label.text = value;
	}

	// Typed characters arrive as this message; '\b' erases the last one.
	public void OnInput(string input)
	{
		foreach (char ch in input)
		{
			if (ch == '\b')
			{
				if (label.text.Length > 0)
				{
					label.text = label.text.Substring(0, label.text.Length - 1);
				}
			}
			else
			{
				label.text += ch;
			}
		}
	}
}

public class UISlider : MonoBehaviour
{
	public float sliderValue;
}

public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);

	public VoidDelegate onClick;

	public static UIEventListener Get(GameObject go)
	{
		UIEventListener listener = go.GetComponent<UIEventListener>();
		if (listener == null)
		{
			listener = go.AddComponent<UIEventListener>();
		}
		return listener;
	}

	void OnClick()
	{
		if (onClick != null)
		{
			onClick(gameObject);
		}
	}
}

public class UIDraggablePanel : MonoBehaviour
{
	public float dragAmountX;
	public float dragAmountY;

	public void SetDragAmount(float x, float y, bool updateScrollbars)
	{
		// Only stores the amounts and ignores updateScrollbars; NGUI's version moves the panel's
		// contents to that position.
		dragAmountX = x;
		dragAmountY = y;
	}
}

public class UIDraggableCamera : MonoBehaviour
{
	public Transform rootForBounds;
	public int resetCount;

	public void ResetForMomentumAndSpring() => resetCount++;
}

public class UIButtonMessage : MonoBehaviour
{
	public GameObject target;
	public string functionName;

	void OnClick()
	{
		(target != null ? target : gameObject).SendMessage(functionName, gameObject);
	}
}
