/*
 * Passes a click on this object to UILogic so the message box's close callback runs.
 */
using UnityEngine;

public class MessageBoxCloseBtn : MonoBehaviour
{
    void OnClick()
    {
        UILogic.instance.BoxCloseBtnFunc();
    }
}
