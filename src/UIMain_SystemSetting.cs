/*
 * Runs the settings panel, language switching, account binding and the login panel. A language
 * change reloads the text tables and then pushes new text through every registered TextLogicScript
 * and several other parts of the UI. The settings and bind panels open by changing UI state,
 * moving into view and playing "appear", while their close buttons only play "disappear". Music,
 * sound and language buttons do nothing when already in the requested state; otherwise they move
 * the check marks and pass the change to SceneMain. The bind and login handlers share one email
 * check and one password check, and a pending flag blocks repeated login requests.
 */
using System.Collections;
using UnityEngine;

public partial class UIMain : MonoBehaviour
{
    /// <summary>
    /// The keys are the text scripts to refresh; the int values are not read in this file.
    /// </summary>
    public System.Collections.Generic.Dictionary<TextLogicScript, int> TextLogicDict { get { return m_TextLogicDict; } }
    public void UpdateText()
    {
        // Only keys are used, and a destroyed script compares equal to null in Unity, so it is
        // skipped.
        var enumerator = m_TextLogicDict.GetEnumerator();
        while (enumerator.MoveNext())
        {
            TextLogicScript script = enumerator.Current.Key;
            if (script != null)
            {
                script.UpdateText();
                // UpdateText is called on the script directly, and each script is then disabled.
                script.enabled = false; 
            }
        }

        //活动图标的名字刷新一下
        RefreshWorldBthName();
        //更新一下建筑物的说明
        RefreshBuildInfoText();
        //刷新建筑物名字
        BuildingManager.instance.RefreshBuildTitleText();
        //刷新任务说明
        TaskConfig.RefreshTaskInfo();
        //刷新战报
        RefreshBattleReportText();
    }

    public void LanguageSwitch()
    {
        // The tables must be loaded before UpdateText, which reads them as it rewrites the labels.
        LanguageConfig.LoadXML(GameData.LanguageType);
        UpdateText();

        LoadingShadeScript.instance.RefreshButtonBG();
    }

    #region 初始化系统设置
    private void InitSystemSetingData()
    {
        UpdateText();
    }

    private void OpenCloseSystemSetPanel(bool isOpen)
    {
        // A hidden panel is moved to x = 2500 and also deactivated.
        mUIReference.SystemSetPanel.localPosition = new Vector3(isOpen ? 0 : 2500, 0, 0);
        mUIReference.SystemSetPanel.gameObject.SetActiveRecursively(isOpen);
    }

    private void OpenSystemSetPanel()
    {
        ChangeUIState(UI_State.SystemSet_State);

        OpenCloseSystemSetPanel(true);
        // The panel is activated just above, before this line, because an inactive object cannot
        // play an animation.
        mUIReference.SystemSetPanel.gameObject.animation.Play("appear");
        // The check marks are set from the stored settings each time the panel opens.
        ProcMusicSelect(GameData.IsMusicON);
        ProcSoundSelect(GameData.IsSoundON);
        ProcLanguageSelect(GameData.LanguageType);
    }

    public void CloseSystemSetPanel()
    {
        // SystemSetPanelCloseBtnFunc does not call this; it only starts the "disappear" animation.
        OpenCloseSystemSetPanel(false);
        ExitUIState();
    }

    public void CloseSystemSetPanelPlayAnim()
    {
        mUIReference.SystemSetPanel.gameObject.animation.Play("disappear");
    }

	private void ProcMusicSelect(bool isOpen)
	{
		// Exactly one of the two check marks is active at a time.
		mUIReference.MusicCloseSelect.active = !isOpen;
		mUIReference.MusicOpenSelect.active = isOpen;
	}

	private void ProcSoundSelect(bool isOpen)
	{
		mUIReference.SoundCloseSelect.active = !isOpen;
		mUIReference.SoundOpenSelect.active = isOpen;
	}

    private void ProcLanguageSelect(LanguageConfig.ELanguage type)
    {
        // When the local language is English, the whole language row is hidden.
        if (GameData.LocalLanguage == LanguageConfig.ELanguage.English)
        {
            mUIReference.SystemSetPanel_Language.gameObject.SetActiveRecursively(false);
        }
        else
        {
            mUIReference.SystemSetPanel_Language.gameObject.SetActiveRecursively(true);
            // Any type other than English marks the local-language option.
            if (type == LanguageConfig.ELanguage.English)
            {
                mUIReference.ChinaOpenSelect.gameObject.active = false;
                mUIReference.EnglishOpenSelect.gameObject.active = true;
            }
            else
            {
                mUIReference.ChinaOpenSelect.gameObject.active = true;
                mUIReference.EnglishOpenSelect.gameObject.active = false;
            }
        }
    }
    #endregion 初始化系统设置

    #region 系统设置按钮

    public void SystemSetPanelCloseBtnFunc()
	{
        CloseSystemSetPanelPlayAnim();
	}

    public void HelpBtnFunc(int t)
    {
        OpenHelpPanel(t);
    }

    public void ContactUsBtnFunc()
    {
        Application.OpenURL("http://play.google.com/store/apps/details?id=APP_ID_PLACEHOLDER");
    }

    public void MusicCloseBtnFunc()
    {
        // Returns early if music is already off, so SceneMain is called only on a real change.
        if (!GameData.IsMusicON)
            return;

        ProcMusicSelect(false);
        SceneMain.instance.CloseMusic();
    }

    public void MusicOpenBtnFunc()
    {
        if (GameData.IsMusicON)
            return;

        ProcMusicSelect(true);
        SceneMain.instance.OpenMusic();
    }

    public void SoundCloseBtnFunc()
    {
        if (!GameData.IsSoundON)
            return;

        ProcSoundSelect(false);
        SceneMain.instance.CloseSound();
    }

    public void SoundOpenBtnFunc()
    {
        if (GameData.IsSoundON)
            return;

        ProcSoundSelect(true);
        SceneMain.instance.OpenSound();
    }

    public void ChinaBtnFunc()
    {
        // This button picks GameData.LocalLanguage, whatever that is, and does nothing if it is
        // already the language in use.
        if (GameData.LanguageType == GameData.LocalLanguage)
            return;

        ProcLanguageSelect(LanguageConfig.ELanguage.China);
        // ProcLanguageSelect only moves the check marks, and the language itself is changed
        // through SceneMain.
        SceneMain.instance.SetLanguageType(GameData.LocalLanguage);
    }

    public void EnglishBtnFunc()
    {
        if (GameData.LanguageType == LanguageConfig.ELanguage.English)
            return;

        ProcLanguageSelect(LanguageConfig.ELanguage.English);
        SceneMain.instance.SetLanguageType(LanguageConfig.ELanguage.English);
    }
	#endregion 系统设置按钮

    #region Account bind
    private void AccountBindInit()
    {
        // Passing true includes inactive children, so parts of the bind UI are found even while
        // hidden.
        Transform[] trans = mUIReference.AccountBind.GetComponentsInChildren<Transform>(true);
        m_AccountBindOpen = HelperTool.FindChildTransform(trans, "AccountBindOpen");
        m_AccountBindPanel = HelperTool.FindChildTransform(trans, "AccountBindPanel");
        m_OpenAccountBindBtn = HelperTool.FindChildTransform(trans, "OpenAccountBindBtn");
        m_EmailInput = HelperTool.FindChildTransform(trans, "EmailInput").GetComponent<UIInput>();
        m_PasswordInput = HelperTool.FindChildTransform(trans, "PasswordInput").GetComponent<UIInput>();
    }

    private void AccountBindProc()
    {
        Debug.Log(mGameData.Account);
        // Only an account that is not an email yet (a device login) may bind one; the 91 version
        // never binds.
        if (mGameData.Account == null || !CheckRightEmial(mGameData.Account))
        {
            m_isAccountBindShow = true;
            Debug.Log("m_isAccountBindShow = true;");
            if (GameDefine.VERSION == VERSION_TYPE.IOS_91)
            {
                // 去掉91的绑定帐号功能
                m_isAccountBindShow = false;
            }
        }
        else
        {
             m_isAccountBindShow = false;
        }

        // The button visibility is applied right after the flag is set.
        OpenCloseOpenAccountBindBtnProc();
    }

    private void OpenCloseOpenAccountBindBtnProc()
    {
        // During the newbie guide the bind entry is hidden whatever the flag says, and for
        // visitors nothing is changed.
        if (m_isNewbieGuide)
        {
            OpenCloseOpenAccountBindBtn(false);
        }
        else
        {
            if (!m_isVisitUser)
            {
                OpenCloseOpenAccountBindBtn(m_isAccountBindShow);
            }
        }
    }

    // 帐号绑定OK
    public void AccountBuindOKBtnFunc()
    {
        if (!CheckRightEmial(m_EmailInput.label.text))
        {
            PopPromptMessage(130210);
            return;
        }

        if (!CheckRightPassword(m_PasswordInput.label.text))
        {
            PopPromptMessage(130212);
            return;
        }

        // Only input that passes both checks is sent, and the outcome comes back through
        // BindGameAccountOK or BindGameAccountFail.
        NetBehavior.instance.BindGameAccount(m_EmailInput.label.text, m_PasswordInput.label.text);
    }

    // 开启帐号绑定面板
    public void OpenAccountBindBtnFunc()
    {
        OpenAccountBindPanel();
    }

    public void AccountBindCloseBtnFunc()
    {
        CloseAccountBindPanelPlayAnim();
        // ExitUIState runs at once, without waiting for the "disappear" animation to finish.
        ExitUIState();
    }
    private void OpenCloseOpenAccountBindBtn(bool isOpen)
    {
        // The outer container follows m_isAccountBindShow while the inner open button follows
        // isOpen, and x = 5000 parks either one out of view.
        mUIReference.AccountBind.localPosition = new Vector3(m_isAccountBindShow ? 0 : 5000, 0, 0);
        m_AccountBindOpen.localPosition = new Vector3(isOpen ? 0 : 5000, 0, 0);
    }

    private void OpenCloseAccountBindPanel(bool isOpen)
    {
        m_AccountBindPanel.gameObject.SetActiveRecursively(isOpen);
        m_AccountBindPanel.localPosition = new Vector3(isOpen ? 0 : 2500, 0, 0);
    }

    private void OpenAccountBindPanel()
    {
        ChangeUIState(UI_State.AccountBind_State);
        OpenCloseAccountBindPanel(true);
        // The panel is activated just above because the animation cannot play on an inactive
        // object.
        m_AccountBindPanel.gameObject.animation.Play("appear");
    }

    public void CloseAccountBindPanel()
    {
        OpenCloseAccountBindPanel(false);
    }

    private void CloseAccountBindPanelPlayAnim()
    {
        m_AccountBindPanel.gameObject.animation.Play("disappear");
    }

    public void BindGameAccountOK(string bindaccount, string bindpass)
    {
        CloseAccountBindPanelPlayAnim();
        PopPromptMessage(130202);
        // The bound email and password replace the stored credentials, and since Account now
        // passes the email check, AccountBindProc keeps the bind entry hidden.
        GameData.instance.Account = bindaccount;
        GameData.instance.PassWord = bindpass;

        m_isAccountBindShow = false;
        OpenCloseOpenAccountBindBtn(false);
        ExitUIState();
    }

    public void BindGameAccountFail(string err)
    {
        // err must parse as an integer code, and codes other than the two handled show no prompt.
        switch (int.Parse(err))
        {
            case (int)ERROR_BIND_GAME_ACCOUNT.NOHAVE_IN_CNT_APP_USER_ACCOUNT:
                PopPromptMessage(130211);
                break;
            case (int)ERROR_BIND_GAME_ACCOUNT.ROLENAME_GUID_WRONG:
                PopPromptMessage(130214);
                break;
        }
    }

    private bool CheckRightEmial(string str)
    {
        if (str.IndexOf('@') != -1 && str.IndexOf('.') != -1 && str.Length > 0)
            return true;

        return false;
    }

    private bool CheckRightPassword(string str)
    {
        // Only the length is checked: "abcde" fails and "abcdef" passes.
        if (str.Length >= 6)
            return true;

        return false;
    }
    #endregion Account bind

    #region 登录组件
    public bool isLoginRequest
    {
        // Set to true when a user or device login is sent, and the start, user and device login
        // buttons return early while it is true.
        set { m_isLoginRequest = value; }
        get { return m_isLoginRequest; }
    }

    private void LoginPanelInit()
    {
        // Includes inactive children, so panels that start hidden are still found.
        System.Collections.Generic.List<Transform> tran = HelperTool.GetChildrenTransform(mUIReference.LoginPanel, true);
        m_FindPasswordPanel = HelperTool.FindChildTransform(tran, "FindPasswordPanel");
        m_UserLoginPanel = HelperTool.FindChildTransform(tran, "UserLoginPanel");
        m_NetLoginPanel = HelperTool.FindChildTransform(tran, "NetLoginPanel");

        m_LoginEmailInput = HelperTool.FindChildTransform(tran, "LoginEmailInput").GetComponent<UIInput>();
        m_LoginPasswordInput = HelperTool.FindChildTransform(tran, "LoginPasswordInput").GetComponent<UIInput>();
        m_FindPasswordEmailInput = HelperTool.FindChildTransform(tran, "FindPasswordEmailInput").GetComponent<UIInput>();
        m_NetLoginAccountInput = HelperTool.FindChildTransform(tran, "NetLoginAccountInput").GetComponent<UIInput>();

        m_FindPasswordBtn = HelperTool.FindChildTransform(tran, "FindPassword");
        m_FindPassWordBtnBG = m_FindPasswordBtn.GetComponentInChildren<UISprite>();
        m_NetLoginBtn = HelperTool.FindChildTransform(tran, "NetLoginBtn");
        m_OtherAccountsBtn = HelperTool.FindChildTransform(tran, "OtherAccounts");
        m_OtherAccountBtnBG = m_OtherAccountsBtn.GetComponentInChildren<UISprite>();
        m_91CenterBtn = HelperTool.FindChildTransform(tran, "91CenterBtn");
        m_LoginPanelBG = HelperTool.FindChildTransform(tran, "LoginPanelBG");
        m_GAME_VERSION = HelperTool.FindChildTransform(tran, "GAME_VERSION").GetComponent<UILabel>();

        // Cleared on init so that the first login attempt is accepted.
        m_isLoginRequest = false;
        m_GAME_VERSION.text = GameDefine.GAME_VERSION;

        m_StartGame = HelperTool.FindChildTransform(tran, "gamestart");
        m_LogoName = HelperTool.FindChildTransform(tran, "name");
    }


    public void LoginPanelBtnInit()
    {
        // All four optional buttons are hidden first, so a version not listed in the switch shows
        // none of them.
        m_FindPasswordBtn.gameObject.SetActiveRecursively(false);
        m_OtherAccountsBtn.gameObject.SetActiveRecursively(false);
        m_NetLoginBtn.gameObject.SetActiveRecursively(false);
        m_91CenterBtn.gameObject.SetActiveRecursively(false);

        switch (GameDefine.VERSION)
        {
            case VERSION_TYPE.EDITOR:
                {
                    m_NetLoginBtn.gameObject.SetActiveRecursively(true);
                }
                break;
            case VERSION_TYPE.ANDROID:
                {
                    // Both mobile builds show find-password and other-accounts, with backgrounds
                    // matched to the current language.
                    m_FindPasswordBtn.gameObject.SetActiveRecursively(true);
                    m_OtherAccountsBtn.gameObject.SetActiveRecursively(true);
                    LoginPanelBtnBGInit();
                }
                break;
            case VERSION_TYPE.IOS:
                {
                    m_FindPasswordBtn.gameObject.SetActiveRecursively(true);
                    m_OtherAccountsBtn.gameObject.SetActiveRecursively(true);
                    LoginPanelBtnBGInit();
                }
                break;
            case VERSION_TYPE.IOS_91:
                {
                    m_91CenterBtn.gameObject.SetActiveRecursively(true);
                }
                break;
        }
    }
    private void LoginPanelBtnBGInit()
    {
        // Only China gets the _cn sprites, and English and every other language use _en.
        switch (GameData.LanguageType)
        {
            case LanguageConfig.ELanguage.English:
                {
                    m_FindPassWordBtnBG.spriteName = "findpassword_en";
                    m_OtherAccountBtnBG.spriteName = "account_en";
                }
                break;
            case LanguageConfig.ELanguage.China:
                {
                    m_FindPassWordBtnBG.spriteName = "findpassword_cn";
                    m_OtherAccountBtnBG.spriteName = "account_cn";
                }
                break;
            default:
                {
                    m_FindPassWordBtnBG.spriteName = "findpassword_en";
                    m_OtherAccountBtnBG.spriteName = "account_en";
                }
                break;
        }

        // Resizes each sprite to its newly set image, so the swapped images are drawn at their own
        // size.
        m_FindPassWordBtnBG.MakePixelPerfect();
        m_OtherAccountBtnBG.MakePixelPerfect();
    }

    /// <summary>
    /// 登陆
    /// </summary>
    public void LoginStartGameBtnFunc()
    {
        // Ignored while a login request is pending or while the notice is showing.
        if (m_isLoginRequest)
            return;

        if (isNoticeShow)
            return;

        GameMain.instance.GameLoginForStart();
    }

    public void FindPasswordBtnFunc()
    {
        OpenFindPasswordPanel();
    }

    public void OtherAccountsBtnFunc()
    {
        OpenUserLoginPanel();
    }

    public void UserLoginBtnFunc()
    {
        if (m_isLoginRequest)
            return;

        if (!CheckRightEmial(m_LoginEmailInput.label.text))
        {
            PopPromptMessage(130210);
            return;
        }

        if (!CheckRightPassword(m_LoginPasswordInput.label.text))
        {
            PopPromptMessage(130212);
            return;
        }

        // Email login passes 2 with the typed credentials; the panel closes and the waiting box
        // opens before the pending flag is set.
        UserLoginProc(2, m_LoginEmailInput.label.text, m_LoginPasswordInput.label.text);
        CloseUserLoginPanelPlayAnim();
        OpenLoginBoxPanel(LanguageConfig.GetText(140208), LanguageConfig.GetText(140214));
        m_isLoginRequest = true;
    }

    public void LocalLoginBtnFunc()
    {
        if (m_isLoginRequest)
            return;
        // Device login stores the device's unique id as the account and passes 1 with no
        // credentials.
        GameData.instance.Account = GameSystemInfo.DeviceUnique;
        UserLoginProc(1, null, null);
        CloseUserLoginPanelPlayAnim();
        OpenLoginBoxPanel(LanguageConfig.GetText(140208), LanguageConfig.GetText(140214));
        m_isLoginRequest = true;
    }

    public void FindPasswordOKBtnFunc()
    {
        if (!CheckRightEmial(m_FindPasswordEmailInput.label.text))
        {
            PopPromptMessage(130210);
            return;
        }

        // The panel closes at once, and the result comes later as a prompt from the coroutine.
        StartCoroutine(GetCurPassworde(m_FindPasswordEmailInput.label.text));
        CloseFindPasswordPanelPlayAnim();
    }

    IEnumerator GetCurPassworde(string acc)
    {
        // A prompt is shown before the request starts.
        PopPromptMessage(300027);
        WWWForm form = new WWWForm();
        form.AddField("Account", acc);
        form.AddField("cnttype", GameDefine.GAME_PLATFORM);
        string url = GameDefine.LAST_GAME_FINDPASSWORD_PATH;
        Debug.Log("Account=" + acc + "  url=" + url + "  cnttype=" + GameDefine.GAME_PLATFORM);
        // A WWW built with a form sends a POST, and the yield waits until it finishes.
        WWW www = new WWW(url, form);
        yield return www;
        // Only a "1" reply counts as success. A network error or any other reply, empty too,
        // shows an error prompt.
        Debug.Log(www.text);
        if (www.error == null && www.text == "1")
        {
            PopPromptMessage(300025);
        }
        else
        {
            System.Collections.Generic.List<string> msgs = new System.Collections.Generic.List<string>();
            msgs.Add("error:" + www.error + " " + www.text);
            PopPromptMessage(300026, msgs);
        }
    }

    public void FindPasswordPanelCloseBtnFunc()
    {
        CloseFindPasswordPanelPlayAnim();
    }

    public void UserLoginPanelCloseBtnFunc()
    {
        CloseUserLoginPanelPlayAnim();
    }

    public void NetLoginBtnFunc()
    {
        OpenNetLoginPanel();
    }
    #endregion 登录组件
}
