/*
 * Sets this sprite to "name_CN" for the China language setting and to "name_EN" otherwise, then
 * activates its hierarchy.
 */
using UnityEngine;

public class GameStartLogic : MonoBehaviour
{
    void Awake()
    {
        if (GameData.LanguageType == LanguageConfig.ELanguage.China)
        {
			GetComponent<UISprite>().spriteName="name_CN";
        }
        else
        {
			GetComponent<UISprite>().spriteName="name_EN";
        }
        gameObject.SetActiveRecursively(true);
    }
}
