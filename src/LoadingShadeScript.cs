/*
 * Runs a full-screen transition: two halves of a shade slide in from both sides while the camera
 * pulls back, a caller-supplied action runs once the halves meet, and a later call slides them
 * apart while the camera moves back in. A private state machine, stepped from Update, takes each
 * transition through opening, waiting, showing, fading and closing. StartLoadingShade is accepted
 * only while idle, and EndLoadingShade only after the action has run, so callers must pair them in
 * that order. An optional return-home button with a fog sprite is shown during the transition when
 * isShowReturnHomeBtn is set before the action runs.
 */
using UnityEngine;

public class LoadingShadeScript : MonoBehaviour
{
    #region SINGLETON PATTERN
    public enum SHADE_STATE
    {
        Empty_State,
        Prepare_State,
        Open_State,
        Appear_State,
        DisAppear_State,
        Wait_State,
        Close_State
    }

    private static LoadingShadeScript sInstance = null;
    /// <summary>
    /// Falls back to a lookup by object name when used before Start has stored the instance; Start
    /// then overwrites it with itself.
    /// </summary>
    public static LoadingShadeScript instance
    {
        get
        {
            if (sInstance == null)
            {
                sInstance = GameObject.Find("LoadingShade Panel").GetComponent<LoadingShadeScript>();
            }
            return sInstance;
        }
    }
    #endregion

    public Transform LeftPart;
    public Transform RightPart;
    public Transform ColliderPart;
    public Transform ReturnHomeBtn;
    public UISlicedSprite ReturnHomeBtnBG;
    public Transform UISearchSprite;
    public Transform AppearFog;
    private UISprite AppearFogSprite;

    private Transform Self_TF;
    private GameObject Self_GO;
    private SHADE_STATE shade_state;
    /// <summary>
    /// SmoothDamp's velocity state, zeroed at each start and end so that a new slide does not
    /// inherit speed from the last one.
    /// </summary>
    private Vector3 currentVelocity;
    private Vector3 targetPosi;
    /// <summary>
    /// curPosi is the right half's local position; the left half is always placed at its mirror,
    /// -curPosi.
    /// </summary>
    private Vector3 curPosi;
    /// <summary>
    /// The action to run in Wait_State; ExcuteAction is cleared when it runs, so it runs only once
    /// per transition.
    /// </summary>
    private TNRN_DELEGATE mExecuteAction;
    private bool ExcuteAction = false;
    public bool isShowReturnHomeBtn;
    public bool canGoHome;
    bool mShowForScrollCamera = false;
	
	//test param
    private float openSmoothTime = 500f/1000f;
    private float closeSmoothTime = 230f/1000f;
    /// <summary>
    /// cameraDisReduce is the per-second speed of the camera distance change, and it grows by
    /// cameraAccelerate every frame during Open and Close; ResetCameraInfo replaces both initial
    /// values at each start and again before the action.
    /// </summary>
    private float cameraDisReduce = 30;
    private float cameraAccelerate = 230f/1000f;

    /// <summary>
    /// Start deactivates the GameObject, so Update, and with it the state machine, runs only after
    /// StartLoadingShade reactivates it.
    /// </summary>
    void Start()
    {
        sInstance = this;
        Self_GO = gameObject;
        Self_TF = transform;
        shade_state = SHADE_STATE.Empty_State;
        isShowReturnHomeBtn = false;
        canGoHome = false;
        AppearFogSprite = AppearFog.GetComponent<UISprite>();
        AppearFogSprite.alpha = 1;
        ActiveSelf(false);
        ShowReturnHomeBtn(isShowReturnHomeBtn);
        ReturnHomeBtnInit();
        RefreshButtonBG();
    }

    /// <summary>
    /// 警界转换界面初始化时返回按钮的初始化
    /// </summary>
    private void ReturnHomeBtnInit()
    {
        int winWidth = UIMain.instance.ScreenWidth;
        int winHeight = UIMain.instance.ScreenHeigth;
        // Places the button 100 units in from the bottom-left corner, with the origin at screen
        // centre; for 1280 x 720 it lands at (-540, -260, -10).
        int returnHomeWidth = (winWidth) / 2 - 100;
        int returnHomeHeight = (winHeight / 2) - 100;
        ReturnHomeBtn.localPosition = new Vector3(-returnHomeWidth, -returnHomeHeight, -10);
    }

    /// <summary>
    /// 重置场景转换摄像机信息
    /// </summary>
    private void ResetCameraInfo()
    {
        // Called at each start and again right before the action, so both the pull-back in Open
        // and the push-in in Close begin at the same speed.
        cameraDisReduce = 27.5f;
        cameraAccelerate = 0.25f;
    }

    void Update()
    {
        ShadeUpdate();
    }

    /// <summary>
    /// 过场动画循环
    /// </summary>
    private void ShadeUpdate()
    {
        switch (shade_state)
        {
            case SHADE_STATE.Open_State:
                // With a 0.5 s smooth time, the right half eases from x 1300 toward 0 and the left
                // half mirrors it, so the two meet in the middle.
                curPosi = Vector3.SmoothDamp(curPosi, targetPosi, ref currentVelocity, openSmoothTime);
                RightPart.localPosition = curPosi;
                LeftPart.localPosition = -curPosi;
                // The speed grows by 0.25 each frame whatever the frame time, and the distance
                // then changes by speed times deltaTime; right after ResetCameraInfo the first
                // frame adds 27.75 × deltaTime.
                cameraDisReduce += cameraAccelerate;
                CameraControl.instance.AddCameraDis(cameraDisReduce * Time.deltaTime);
                // SmoothDamp only approaches its target, so the halves count as closed once within
                // 15 units; they stay where they stopped and are not snapped to 0.
                if (Vector3.Distance(curPosi, targetPosi) < 15)
                {
                    ChangeShadeState(SHADE_STATE.Wait_State);
                }
                break;
            case SHADE_STATE.Wait_State:
                // Without a pending non-null action the shade stays in Wait_State, and apart from
                // ResumeForReLogin nothing moves it out.
                if (ExcuteAction && mExecuteAction != null)
                {
                    ExcuteAction = false;
                    ShowReturnHomeBtn(isShowReturnHomeBtn);
                    ResetCameraInfo();
                    CameraControl.instance.ResetCamera(Vector3.zero, GameDefine.LoginCameraRotaType, CameraControl.instance.CurCameraDis);
                    // The state becomes Appear before the action runs, so the action itself may
                    // call EndLoadingShade, which accepts only Appear_State.
                    ChangeShadeState(SHADE_STATE.Appear_State);
                    mExecuteAction();
                }
                
                break;
            case SHADE_STATE.Appear_State:
                // The fog fades from 1 to 0 at one unit per second, about one second, and only
                // when the home button is shown; otherwise Appear_State does nothing until
                // EndLoadingShade is called.
                if (isShowReturnHomeBtn && AppearFogSprite.alpha > 0)
                {
                    AppearFogSprite.alpha -= Time.deltaTime;
                    if (AppearFogSprite.alpha < 0)
                    {
                        AppearFogSprite.alpha = 0;
                    }
                }

                break;
            case SHADE_STATE.DisAppear_State:
                // With the button shown, the fog first fades back to opaque; on the frame after it
                // reaches 1 the button is hidden and the flag cleared, and the frame after that
                // takes the else branch into Close_State.
                if (isShowReturnHomeBtn)
                {
                    if (AppearFogSprite.alpha < 1)
                    {
                        AppearFogSprite.alpha += Time.deltaTime;
                        if (AppearFogSprite.alpha > 1)
                        {
                            AppearFogSprite.alpha = 1;
                        }
                    }
                    else
                    {
                        isShowReturnHomeBtn = false;
                        ShowReturnHomeBtn(isShowReturnHomeBtn);
                    }
                }
                else
                {
                    ChangeShadeState(SHADE_STATE.Close_State);
                }
                
                break;
            case SHADE_STATE.Close_State:
                // The halves slide from 0 toward x 1100 with a 0.23 s smooth time, faster than
                // opening, while the camera moves back in.
                curPosi = Vector3.SmoothDamp(curPosi, targetPosi, ref currentVelocity, closeSmoothTime);
                RightPart.localPosition = curPosi;
                LeftPart.localPosition = -curPosi;
                cameraDisReduce += cameraAccelerate;
                CameraControl.instance.ReduceCameraDis(cameraDisReduce * Time.deltaTime);
                // Within 40 units of 1100 the shade counts as off screen; ResumeShade hides and
                // parks it before the state returns to Empty, and only after that is a new
                // StartLoadingShade accepted.
                if (Vector3.Distance(curPosi, targetPosi) < 40)
                {
                    ResumeShade();
                    ChangeShadeState(SHADE_STATE.Empty_State);
                }
                break;
        }
    }

    /// <summary>
    /// 改变过场动画状态
    /// </summary>
    /// <param name="state"></param>
    private void ChangeShadeState(SHADE_STATE state)
    {
        shade_state = state;
    }

    public SHADE_STATE GetShadeState()
    {
        return shade_state;
    }

    /// <summary>
    /// 激活场景转换相关UI界面
    /// </summary>
    /// <param name="isShow"></param>
    private void ActiveSelf(bool isShow)
    {
        // The root and each part are toggled separately.
        Self_GO.active = isShow;
        LeftPart.gameObject.active = isShow;
        RightPart.gameObject.active = isShow;
        ColliderPart.gameObject.active = isShow;
    }

    /// <summary>
    /// 激活场景转换中返回按钮的显示
    /// </summary>
    /// <param name="isShow"></param>
    public void ShowReturnHomeBtn(bool isShow)
    {
        ReturnHomeBtn.gameObject.SetActiveRecursively(isShow);
        UISearchSprite.gameObject.SetActiveRecursively(isShow);
        AppearFog.gameObject.active = isShow;
    }

    /// <summary>
    /// 为场景转换移动UI界面
    /// </summary>
    /// <param name="isShow"></param>
    private void ShowHideSelf(bool isShow)
    {
        // Shows by moving to the local origin and hides by parking at x 2500; while the scroll
        // camera is open, the shade is also reparented under it.
        if (UIMain.instance.ScrollCameraOpenFlag)
        {
            if (isShow)
            {
                ShowForScrollCamera(true);
                Self_TF.localPosition = new Vector3(0, 0, 0);
            }
            else
            {
                ShowForScrollCamera(false);
                Self_TF.localPosition = new Vector3(2500, 0, -100);
            }
        }
        else
        {
            Self_TF.localPosition = new Vector3(isShow ? 0 : 2500, 0, -100);
        }
    }

    /// <summary>
    /// Same as the other overload, but the scroll-camera choice comes from the caller and the depth
    /// is always -30.
    /// </summary>
    private void ShowHideSelf(bool isShow,bool ScrollCameraOpenFlag)
    {
        if (ScrollCameraOpenFlag)
        {
            if (isShow)
            {
                ShowForScrollCamera(true);
                Self_TF.localPosition = new Vector3(0, 0, -30);
            }
            else
            {
                ShowForScrollCamera(false);
                Self_TF.localPosition = new Vector3(2500, 0, -30);
            }
        }
        else
        {
            Self_TF.localPosition = new Vector3(isShow ? 0 : 2500, 0, -30);
        }
    }

    private void ShowForScrollCamera(bool isshow)
    {
        // mShowForScrollCamera remembers the current parent choice, so the transform is reparented
        // only when that choice changes.
        if (mShowForScrollCamera != isshow)
        {
            mShowForScrollCamera = isshow;
            if (isshow)
            {
                Self_TF.parent = UIReference.instance.ScrollUICamera;
            }
            else
            {
                Self_TF.parent = UIMain.instance.transform;
            }
        }
    }

    /// <summary>
    /// 重置所有过场界面相关参数
    /// </summary>
    private void ResumeShade()
    {
        ActiveSelf(false);
        ShowHideSelf(false);
    }

    /// <summary>
    /// 开始场景转换过程函数
    /// </summary>
    /// <param name="action"></param>
    public void StartLoadingShade(TNRN_DELEGATE action)
    {
        // A call made while a transition is running is dropped, action included.
        if (shade_state != SHADE_STATE.Empty_State)
        {
            return;
        }
        mExecuteAction = action;
        ExcuteAction = true;
        ActiveSelf(true);
        // The two overloads differ only in which ShowHideSelf they call.
        ShowHideSelf(true);
        AppearFogSprite.alpha = 1;
        currentVelocity = Vector3.zero;
        targetPosi = new Vector3(0, 0, 0);
        // The halves start 1300 units to each side of centre, with the fog opaque and no leftover
        // velocity.
        curPosi = new Vector3(1300, 0, 0);
        RightPart.localPosition = curPosi;
        LeftPart.localPosition = -curPosi;
        ChangeShadeState(SHADE_STATE.Open_State);
        // 重置摄像机动画信息
        ResetCameraInfo();
    }

    /// <summary>
    /// 开始场景转换过程函数
    /// </summary>
    /// <param name="action"></param>
    public void StartLoadingShade(TNRN_DELEGATE action,bool isOpenScrollCamera)
    {
        if (shade_state != SHADE_STATE.Empty_State)
        {
            return;
        }
        mExecuteAction = action;
        ExcuteAction = true;
        ActiveSelf(true);
        ShowHideSelf(true,isOpenScrollCamera);
        AppearFogSprite.alpha = 1;
        currentVelocity = Vector3.zero;
        targetPosi = new Vector3(0, 0, 0);
        curPosi = new Vector3(1300, 0, 0);
        RightPart.localPosition = curPosi;
        LeftPart.localPosition = -curPosi;
        ChangeShadeState(SHADE_STATE.Open_State);
        // 重置摄像机动画信息
        ResetCameraInfo();
    }

    /// <summary>
    /// 结束 场景转换过程函数
    /// </summary>
    public void EndLoadingShade()
    {
        // Accepted only after the action has run; calls in any other state are ignored.
        if (shade_state != SHADE_STATE.Appear_State)
        {
            return;
        }
        currentVelocity = Vector3.zero;
        // curPosi is reset to 0, so Close always starts from the centre, even when Open stopped up
        // to 15 units short.
        curPosi = new Vector3(0, 0, 0);
        targetPosi = new Vector3(1100, 0, 0);
        canGoHome = false;
        ChangeShadeState(SHADE_STATE.DisAppear_State);
    }

    /// <summary>
    /// 开启或者关闭滚动摄像机时头界面是否实时显示
    /// </summary>
    /// <param name="isOpen"></param>
    public void ScrollCameraChange(bool isOpen)
    {
        // Ignored while idle; otherwise the shade is reparented by isOpen and put at the centre at
        // depth -30.
        if (shade_state == SHADE_STATE.Empty_State)
        {
            return;
        }
        ShowForScrollCamera(isOpen);
        Self_TF.localPosition = new Vector3(0, 0, -30);
    }

    public void ResumeForReLogin()
    {
        // Forces the idle state and hides the shade from any state, skipping the fade and the
        // slide and leaving the camera where it is.
        if (shade_state != SHADE_STATE.Empty_State)
        {
            shade_state = SHADE_STATE.Empty_State;
            ResumeShade();

        }
    }

    public void RefreshButtonBG()
    {
        switch (GameData.LanguageType)
        {
            case LanguageConfig.ELanguage.English:
                ReturnHomeBtnBG.spriteName = "home_en";
                break;
            case LanguageConfig.ELanguage.China:
                ReturnHomeBtnBG.spriteName = "home_cn";
                break;
            // Any language other than the two listed uses the English sprite.
            default:
                ReturnHomeBtnBG.spriteName = "home_en";
                break;
        }
    }
}
