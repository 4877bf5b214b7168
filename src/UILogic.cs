/*
 * Runs a shared message box and the countdown it shows when the server refuses game entry. The
 * instance is found through the UIContainer object on first use. AllowOpenGame either hides the
 * box or starts a 240-second countdown and opens the box with a close callback. Update then ticks
 * the countdown and refreshes the time label about once a second. Panels are shown or hidden by
 * moving them between x=0 and x=2500.
 */
using UnityEngine;

public class UILogic : MonoBehaviour
{
    static UILogic m_UILogic;

    //所有页面的引用
    public static UILogic instance
    {
        get
        {
            if (m_UILogic == null)
            {
                // Looked up once by object name and cached for later calls.
                m_UILogic = GameObject.Find("UIContainer").GetComponent<UILogic>();
            }
            return m_UILogic;
        }
    }

    #region 土地系统属性
    //允许游戏的状态
    byte m_isAllow = 1;
    public byte isAllow
    {
        get { return m_isAllow; }
        set { m_isAllow = value; }
    }
    //土地系统倒计时
    float m_StartTimer = 0;
    //当前时间是否大于0
    bool m_isAllowTimer = false;
    //计算一秒整
    float m_SecondsTimer = 0;
    #endregion

    #region 加载屏幕属性
    //加载面板
    public Transform LoadingPanel;
    #endregion

    #region 提示面板属性
    //消息框面板
    public Transform MessageBoxPanel;

    //消息框回调函数
    delegate void OnBoxFunc();

    /// <summary>
    /// Close callback stored by OpenBoxPanel and run by BoxCloseBtnFunc.
    /// </summary>
    OnBoxFunc m_OnCloseFunc;
    OnBoxFunc m_OnOkFunc;

    //消息体属性
    UILabel m_BoxTitle;
    UILabel m_BoxText;
    UILabel m_BoxTime;
    #endregion

    void Start()
    {
        #region 初始化消息框空间
        // Caches the box labels that OpenBoxPanel and UpdateLand write to.
        BoxInit();
        #endregion

    }

    void Update()
    {
        UpdateLand();
    }

    #region 打开游戏失败的消息框
    void OpenLandFailInfo()
    {
        OpenBoxPanel(LanguageConfig.GetText(140209), LanguageConfig.GetText(140210), HelperTool.IntSecondsToString((int)m_StartTimer), new OnBoxFunc(CloseFailInfoBtn));
    }

    void CloseFailInfoBtn()
    {
        // Only hides the box; the countdown keeps running.
        OpenCloseBoxPanel(false);
    }
    #endregion

    #region 游戏状态提示函数
    //根据Server端通知，打开游戏状态提示
    public void AllowOpenGame(byte isAllow)
    {
        m_isAllow = isAllow;
        // 1 means allowed; any other value starts the countdown.
        if (isAllow == 1)
        {
            //不需要弹出消息框
            OpenCloseBoxPanel(false);
        }
        else
        {
            //需要弹出提示框
            m_isAllowTimer = true;
            
            m_StartTimer=240;
            OpenLandFailInfo();
        }
    }
    #endregion

    #region 倒计时
    void UpdateLand()
    {
        if (m_isAllowTimer)
        {
            float fDelta = Time.deltaTime;
            m_StartTimer -= fDelta;
            // The timer is clamped at zero and stops, so the label never shows a negative time.
            if (m_StartTimer <= 0)
            {
                m_StartTimer = 0;
                m_isAllowTimer = false;
            }
            m_SecondsTimer += fDelta;
            // Refreshes the label once a full second has built up; resetting to 0 drops any
            // overshoot past the second.
            if (m_SecondsTimer >= 1.0f)//一秒整
            {
                m_BoxTime.text = HelperTool.IntSecondsToString((int)m_StartTimer);
                m_SecondsTimer = 0;
            }
        }
    }
    #endregion

    #region 加载屏幕处理
    void OpenCloseLoadingPanel(bool isOpen)
    {
        // Moved off-screen to x=2500 instead of deactivated.
        LoadingPanel.localPosition = new Vector3(isOpen ? 0 : 2500, 0, 0);
    }
    #endregion

    #region 提示消息处理
    //消息框初始化
    void BoxInit()
    {
        // Labels are found by child name among all descendants of the box panel.
        Transform[] ArrTrans = MessageBoxPanel.GetComponentsInChildren<Transform>();
        m_BoxTitle = HelperTool.FindChildTransform(ArrTrans, "Title").GetComponent<UILabel>();
        m_BoxText = HelperTool.FindChildTransform(ArrTrans, "Text").GetComponent<UILabel>();
        m_BoxTime = HelperTool.FindChildTransform(ArrTrans, "Time").GetComponent<UILabel>();
    }

    //打开或关闭消息框
    void OpenCloseBoxPanel(bool isOpen)
    {
        MessageBoxPanel.transform.localPosition = new Vector3(isOpen ? 0 : 2500, 0, 0);
    }

    //打开消息框
    void OpenBoxPanel(string Title, string Text, string strTime, OnBoxFunc OnCloseFunc)
    {
        OpenCloseBoxPanel(true);
        m_OnCloseFunc = OnCloseFunc;
        m_BoxTitle.text = Title;
        m_BoxText.text = Text;
        m_BoxTime.text = strTime;
    }

    public void BoxCloseBtnFunc()
    {
        // Nothing runs if no box has been opened yet.
        if (m_OnCloseFunc != null)
        {
            m_OnCloseFunc();
        }
    }
    #endregion

}
