using UnityEngine;

/// <summary>
/// A mail's delete button: like PlayBackBtn, it passes the mail item it sits on.
/// </summary>
public class MailDeleteBtn : MonoBehaviour
{
	void OnClick()
	{
		UIMain.instance.BattleReportPanel_OnMailDeleteBtnClick(transform.parent.gameObject);
	}
}
