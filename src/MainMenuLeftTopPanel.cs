/*
 * Runs the top-left bar of the main menu as a UIBaseWindow. Start registers seven broadcast
 * handlers (nested-panel open and close, VR mode, VR enable, Bluetooth joystick, return and title)
 * and wires the Google Play buttons; OnDestroy releases the same seven. _hudType, recorded when a
 * nested panel reports that it opened, is the state shared by Return and Invoke_Return, and both
 * ask that panel's window whether it handles the back action. VR button visibility is gated by the
 * player's enableVR flag, which OnVREnableChange writes.
 */
using Broadcast;
using CSUI.Core;
using UnityEngine;

public class MainMenuLeftTopPanel : UIBaseWindow
{
    /// <summary>
    /// Holds the HudType from the last NEST_PANEL_OPEN_CALL_BACK; until that message arrives it
    /// keeps the enum's default value.
    /// </summary>
    private HudType _hudType;  //当前机甲库界面的个hudType，以此区分返回操作
    private TweenPosition twPosition;
    public Transform btnVR;
    public GameObject GooglePlayBtn;
    public GameObject GooglePlayObj;
    public GameObject GooglePlayAchivBtn;
    public GameObject GooglePlayLPBtn;
    public GameObject GooglePlayScreencapBtn;

    public override void InitWindowOnAwake()
    {
        base.InitWindowOnAwake();
    }

    public override void ShowWindow()
    {
        // Activates the object through NGUITools and sets IsLock to true.
        NGUITools.SetActive(gameObject, true);
        IsLock = true;
    }

    void Start()
    {
        BroadcastMsg.Instance.AddListener<string>(MSG_HUD.HUD_CHANGE_NEST_TITLE.ToString(), OnChangeNetTitle);
        BroadcastMsg.Instance.AddListener<HudType>(MSG_HUD.NEST_PANEL_CLOSE.ToString(), OnNestPanelClose);
        BroadcastMsg.Instance.AddListener<HudType>(MSG_HUD.NEST_PANEL_OPEN_CALL_BACK.ToString(), OnNestPanelOpenCallBack);
        BroadcastMsg.Instance.AddListener(MSG_HUD.VR_MODE_CHANGE.ToString(), OnVRModeChange);
        BroadcastMsg.Instance.AddListener<bool>(MSG_HUD.VR_ENABLE.ToString(), OnVREnableChange);
        BroadcastMsg.Instance.AddListener<bool>(MSG_HUD.BluetoothJoyConnected.ToString(), CheckBluetoothJoyCallback);
        BroadcastMsg.Instance.AddListener(MSG_HUD.RETURN_BACK.ToString(), Invoke_Return);

        // GooglePlayBtn ends hidden on every branch. With GooglePlay equal to 1, the three
        // sub-buttons get click handlers and the GooglePlayObj drawer starts collapsed at x scale
        // 0, which OnGooglePlayClick later tweens open.
        GooglePlayBtn.SetActive(false);
        UIEventListener.Get(GooglePlayBtn).onClick = this.OnGooglePlayClick;

        //Google Play SDK屏蔽按钮隐藏
        if (GameRunningData.Instance.GooglePlay == 1)
        {
            GooglePlayBtn.SetActive(false);
            GooglePlayObj.transform.localScale = new Vector3(0, 1, 1);

            UIEventListener.Get(GooglePlayAchivBtn).onClick = this.OnGooglePlayAchivClick;
            UIEventListener.Get(GooglePlayLPBtn).onClick = this.OnGooglePlayLPClick;
            UIEventListener.Get(GooglePlayScreencapBtn).onClick = this.OnGooglePlayScreencapClick;
        }
        else
        {
            GooglePlayBtn.SetActive(false);
        }
        GooglePlayBtn.SetActive(false);
    }

    /// <summary>
    /// Passing true shows the button and binds OnVrClick, then hides it again if enableVR is false,
    /// so the button is visible only when both are true.
    /// </summary>
    public void SetVRBtnVisible(bool enableVisible)
    {
        GooglePlayBtn.SetActive(false);
        if (btnVR != null)
        {
            if (enableVisible)
            {
                btnVR.gameObject.SetActive(true);
                UIEventListener.Get(btnVR.gameObject).onClick = this.OnVrClick;
                if (!GameProData.Inst().player.me.enableVR)
                {
                    btnVR.gameObject.SetActive(false);
                }
            }
            else
            {
                btnVR.gameObject.SetActive(false);
            }
        }

        if (GooglePlayBtn != null)
        {
            if (GameRunningData.Instance.GooglePlay == 1)
            {
                GooglePlayBtn.gameObject.SetActive(false);
            }
        }
    }

    //蓝牙手柄连接后由ControlMouseManager发送消息给Hud，传递到此方法
    //HUD调用 检测BlueToothJoy
    private void CheckBluetoothJoyCallback(bool hanConnect)
    {
        // If connected and CheckHardware passes, the cardboard VR UI is created. If connected but
        // the check fails, VR_TIP_0 is shown. If disconnected, VR_TIP_2 is shown.
        if (hanConnect)
        {
            if (CheckHardware())
            {
                VRManager.VrUIMainMenu.CreateCardboardVRUI();
            }
            else
            {
                TipExpand.AddTipMsg(TipSystem.Inst, TipType.DEFAULT, new object[] { LanguageManager.GetText(LanguageKey.VR_TIP_0) }, null, null);
            }
        }
        else
        {
            TipExpand.AddTipMsg(TipSystem.Inst, TipType.DEFAULT, new object[] { LanguageManager.GetText(LanguageKey.VR_TIP_2) }, null, null);
        }
    }


    /// <summary>
    /// Only stores the flag; the button picks it up the next time SetVRBtnVisible or
    /// SetNestPanelDisplay runs.
    /// </summary>
    private void OnVREnableChange(bool enable)
    {
        GameProData.Inst().player.me.enableVR = enable;
    }

    void OnDestroy()
    {
        BroadcastMsg.Instance.ReleaseListener<string>(MSG_HUD.HUD_CHANGE_NEST_TITLE.ToString(), OnChangeNetTitle);
        BroadcastMsg.Instance.ReleaseListener<HudType>(MSG_HUD.NEST_PANEL_CLOSE.ToString(), OnNestPanelClose);
        BroadcastMsg.Instance.ReleaseListener<HudType>(MSG_HUD.NEST_PANEL_OPEN_CALL_BACK.ToString(), OnNestPanelOpenCallBack);
        BroadcastMsg.Instance.ReleaseListener(MSG_HUD.VR_MODE_CHANGE.ToString(), OnVRModeChange);
        BroadcastMsg.Instance.ReleaseListener<bool>(MSG_HUD.VR_ENABLE.ToString(), OnVREnableChange);
        BroadcastMsg.Instance.ReleaseListener<bool>(MSG_HUD.BluetoothJoyConnected.ToString(), CheckBluetoothJoyCallback);
        BroadcastMsg.Instance.ReleaseListener(MSG_HUD.RETURN_BACK.ToString(), Invoke_Return);
    }

    // 切换到VR回调
    void OnVRModeChange()
    {
        if (VRManager._Mode != EVRMode.VRGear)
        {

        }
    }

    /// <summary>
    /// 嵌套Panel显示状态控制
    /// </summary>
    public void SetNestPanelDisplay(bool showNestPanel)
    {
        if (GameRunningData.Instance.GooglePlay == 1)
        {
            GooglePlayBtn.SetActive(false);
        }
        // Looks up the child by name on every call and replaces the inspector reference, so a
        // child named VRBtn must exist under this transform.
        btnVR = transform.FindChild("VRBtn");
        if (GameProData.Inst().player.me.enableVR)
        {
            btnVR.gameObject.SetActive(showNestPanel);
        }
        else
        {
            btnVR.gameObject.SetActive(false);
        }
    }

    void OnGooglePlayClick(GameObject obj)
    {
        Vector3 tempScale = GooglePlayObj.transform.localScale;
        // An x scale below 1 counts as collapsed, so the click tweens open from 0 to 1 over 0.2s;
        // otherwise it collapses from 1 to 0. Each click adds a new TweenScale, which is destroyed
        // 0.1s after it finishes.
        if (tempScale.x < 1)
        {
            TweenScale tss = GooglePlayObj.AddComponent<TweenScale>();
            tss.from = new Vector3(0.0f, 1, 1);
            tss.to = new Vector3(1.0f, 1, 1);
            tss.duration = 0.2f;
            EventDelegate.Add(tss.onFinished, delegate
            {
                Destroy(tss, 0.1f);
            });
        }
        else
        {
            TweenScale tss = GooglePlayObj.AddComponent<TweenScale>();
            tss.from = new Vector3(1, 1, 1);
            tss.to = new Vector3(0, 1, 1);
            tss.duration = 0.2f;
            EventDelegate.Add(tss.onFinished, delegate
            {
                Destroy(tss, 0.1f);
            });
        }
    }
    void OnGooglePlayAchivClick(GameObject obj)
    {
        SDKInteraction.ClickAchievements();
    }
    void OnGooglePlayLPClick(GameObject obj)
    {
        SDKInteraction.ClickLeaderboaro();
    }
    void OnGooglePlayScreencapClick(GameObject obj)
    {
        PhonePlatform.Inst.PlatformOpenGCaptureOverlay();
    }

    void OnVrClick(GameObject go)
    {
        // Clicks are ignored in VRGear mode. With activeVR set, Normal mode asks for confirmation
        // before OnComfirmVRTip creates the cardboard UI, and any other mode switches back to
        // normal. Without activeVR, the activation-code window opens.
        if (VRManager._Mode == EVRMode.VRGear)
        {
            return;
        }

        if (GameProData.Inst().player.me.activeVR)
        {
            if (VRManager._Mode == EVRMode.Normal)
            {
                TipExpand.AddTipMsg(TipSystem.Inst, TipType.DEFAULT, new object[] { LanguageManager.GetText(LanguageKey.VR_TIP_3) }, OnComfirmVRTip, null);
            }
            else
            {
                VRManager.VrUIMainMenu.ToNormalMode();
            }
        }
        else
        {
            UIManager.GetInstance().ShowWindow(HudType.winActivationcode);
        }
    }

    void OnComfirmVRTip(object arg1)
    {
        VRManager.VrUIMainMenu.CreateCardboardVRUI();
    }

    /// <summary>
    /// 检查硬件是否受支持
    /// </summary>
    /// <returns></returns>
    private bool CheckHardware()
    {
        // Returns VRDeviceLimit unchanged; CheckBluetoothJoyCallback treats true as supported.
        return PhonePlatformEvent.VRDeviceLimit();
    }

    /// <summary>
    /// 设置标题
    /// </summary>
    private void OnChangeNetTitle(string hudTitle)
    {

    }

    /// <summary>
    /// 取当前机甲库界面的hudType
    /// </summary>
    private void OnNestPanelOpenCallBack(HudType hudType)
    {
        _hudType = hudType;
    }

    /// <summary>
    /// 当取消机甲库那个界面调用的统一的关闭接口时调用
    /// </summary>
    private void OnNestPanelClose(HudType hudType)
    {

    }

    /// <summary>
    /// 如果机甲库界面能监听到返回返回true，否则返回false
    /// </summary>
    public bool Return()
    {
        // Passes true, where Invoke_Return passes false. It returns false when no hud exists for
        // _hudType, when that hud has no BaseWin, or when the window does not handle the return.
        HudBase hb = HudManager.Instance.GetHud(_hudType);
        if (hb != null && hb.BaseWin != null && hb.BaseWin.MainMenuReturn(true))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 实际广播返回
    /// </summary>
    public void Invoke_Return()
    {
        HudBase hb = HudManager.Instance.GetHud(_hudType);
        // The broadcast carries the recorded _hudType and is sent only when the nested window's
        // MainMenuReturn(false) returns true.
        if (hb != null && hb.BaseWin != null && hb.BaseWin.MainMenuReturn(false))
        {
            //false表示，如果没有被吃的消息，执行指定的返回操作
            BroadcastMsg.Instance.Broadcast<HudType>(MSG_HUD.LEFT_TOP_PANEL_RETURN.ToString(), _hudType);
        }
    }
}
