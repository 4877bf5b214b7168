using UnityEngine;

/// <summary>
/// A label that shows a LanguageConfig text; UIMain refreshes it when the language changes.
/// </summary>
public class TextLogicScript : MonoBehaviour
{
	public int TextID;

	void Start()
	{
		UIMain.instance.TextLogicDict[this] = TextID;
		UpdateText();
	}

	public void UpdateText()
	{
		GetComponent<UILabel>().text = LanguageConfig.GetText(TextID);
	}
}
