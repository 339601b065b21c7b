/*
 * Runs a VR settings popup driven by joystick input. The left stick's vertical axis moves a
 * wrapping highlight over five slider rows: move speed, right-stick sensitivity, field of view,
 * and the Cardboard lens distortion coefficients k1 and k2. While a row is selected, the right
 * stick's horizontal axis nudges its value by one step every frame. Each setter clamps the value
 * to its range and writes it into VRManager's static fields. The slider is then refreshed from a
 * 0–1 fraction derived from those fields. Joystick button events bound in Start reset all values
 * to defaults, toggle a tip panel, leave a fight, or save and close.
 */
using UnityEngine;

public class UIVRSetting : CSUI.Core.UIBaseWindow
{
    /// <summary>
    /// Move speed is stored directly as a 0–1 fraction, so its slider needs no rescaling.
    /// </summary>
    private const float DefMoveSpeed = 0.6f;
    private const float MinMoveSpeed = 0f;
    private const float MaxMoveSpeed = 1f;
    private const float StepMoveSpeed = 0.05f;

    /// <summary>
    /// For each of the remaining settings, the Min/Max pair defines the slider's 0–1 mapping and
    /// the clamping range, Def is used by BtnToDef, and Step is the change applied per frame while
    /// the right stick is held.
    /// </summary>
    private const float MinRightJoySens = 0.1f;
    private const float MaxRightJoySens = 0.4f;
    private const float DefRightJoySens = 0.25f;
    private const float StepRightJoySens = 0.01f;

    private const int MinFOV = 80;
    private const int MaxFOV = 110;
    private const int DefFOV = 90;
    private const int StepFOV = 1;

    private const float MinK1 = 0.1f;
    private const float MaxK1 = 0.6f;
    private const float DefK1 = 0.34f;
    private const float StepK1 = 0.01f;

    private const float MinK2 = 0.2f;
    private const float MaxK2 = 1.1f;
    private const float DefK2 = 0.55f;
    private const float StepK2 = 0.01f;

    /// <summary>
    /// Slider rows in selection order. Init and UpdateSetVal use indices 0 to 4 directly, so at
    /// least five items are required.
    /// </summary>
    public GameObject[] items;
    public GameObject gobjTipController;

    /// <summary>
    /// Row currently highlighted. It starts at 0 and wraps at both ends.
    /// </summary>
    private int curSelectedIndex;
    /// <summary>
    /// Seconds since the last selection move. Update compares it with minStayTimeNeed to throttle
    /// how often the left stick can change rows.
    /// </summary>
    private float curStayTime;
    private bool enableNext = true;
    private float minStayTimeNeed = 0.2f;
    private int maxIndex;

    /// <summary>
    /// Registers this window as a popup with no background texture, then loads the current values
    /// into the sliders.
    /// </summary>
    public override void InitWindowOnAwake()
    {
        windowID = HudType.WinSettingVR;
        windowData.TxbgName = string.Empty;
        windowData.windowType = CSUI.Core.UIWindowType.PopUp;
        base.InitWindowOnAwake();

        Init();
    }

    public override void ShowWindow()
    {
        base.ShowWindow();
    }

    void Start()
    {
        // The four joystick button events map to exit battle, reset to defaults, toggle the tip,
        // and save-and-close.
        EventNotify.Add<EJoyBtnAct>((ushort)EVENT_TYPE.BTN_CLICKED_UIVR, BtnExitBattle);
        EventNotify.Add<EJoyBtnAct>((ushort)EVENT_TYPE.PRESS_START_UIVR, BtnToDef);
        EventNotify.Add<EJoyBtnAct>((ushort)EVENT_TYPE.RESERVE_MOJING_UIVR, BtnShowTip);
        EventNotify.Add<EJoyBtnAct>((ushort)EVENT_TYPE.PRESS_SELECT_UIVR, BtnClose);
    }

    public void OnDestroy()
    {
        EventNotify.Release<EJoyBtnAct>((ushort)EVENT_TYPE.PRESS_SELECT_UIVR, BtnClose);
        EventNotify.Release((ushort)EVENT_TYPE.RESERVE_MOJING_UIVR);
        EventNotify.Release((ushort)EVENT_TYPE.BTN_CLICKED_UIVR);
        EventNotify.Release((ushort)EVENT_TYPE.PRESS_START_UIVR);
    }

    public void Init()
    {
        // Pushes the values VRManager currently holds into each slider, as fractions of their
        // ranges.
        SetItemVal(items[0], GetPercentVal_MoveSpeed());
        SetItemVal(items[1], GetPercentVal_JoyRightSens());
        SetItemVal(items[2], GetPercentVal_FOV());
        SetItemVal(items[3], GetPercentVal_K1());
        SetItemVal(items[4], GetpercentVal_K2());

        // The exit-battle button is white when a fight window and a PvP session both exist, which
        // is the same test as InFight, and black otherwise.
        UISprite exitBtnSprite = GTool.GetComponentInChildByPath<UISprite>(this.gameObject, "btn_exit_battle");
        if (exitBtnSprite != null)
        {
            if (WinFightUIManager.Inst != null && PhotonTool.pvp != null)
            {
                exitBtnSprite.color = Color.white;
            }
            else
            {
                exitBtnSprite.color = Color.black;
            }
        }

        // Index of the last row, used as the wrap target when moving up from row 0.
        maxIndex = items.Length - 1;

        // Every row is first dimmed. The call below passes the same index twice, so OnSelect only
        // highlights the current row without dimming another one.
        for (int i = 0; i < items.Length; i++)
        {
            HighLightAItem(items[i], false);
        }
        OnSelect(curSelectedIndex, curSelectedIndex);
    }

    void Close()
    {
        CSUI.Core.UIManager.GetInstance().HideWindow(GetID);
    }

    void BtnClose(EJoyBtnAct arg1)
    {
        // Events reach this handler even while the component is disabled, so each handler ignores
        // them in that state.
        if (!this.enabled)
            return;

        if (arg1 == EJoyBtnAct.CLICK)
        {
            // Settings are saved only on a click of this button. Closing via Close alone does not
            // call SaveSettingVal.
            VRManager._Inst.SaveSettingVal();
            Close();
        }
    }

    void BtnShowTip(EJoyBtnAct arg1)
    {
        if (!this.enabled)
            return;

        if (arg1 == EJoyBtnAct.CLICK)
        {
            // The tip panel scales on Y only. A press starts a 0.1 s tween only when the panel is
            // fully collapsed (y ≤ 0) or fully open (y ≥ 1), so presses during a tween are
            // ignored.
            if (gobjTipController.transform.localScale.y <= 0f)
            {
                TweenScale.Begin(gobjTipController, 0.1f, Vector3.one);
            }
            else if (gobjTipController.transform.localScale.y >= 1f)
            {
                TweenScale.Begin(gobjTipController, 0.1f, new Vector3(1f, 0f, 1f));
            }
        }
    }

    void BtnExitBattle(EJoyBtnAct arg1)
    {
        if (!this.enabled)
            return;

        // Unlike the other handlers, this one does not check for a CLICK action; any action of the
        // event leaves the room while a fight is active.
        if (InFight())
            LeaveRoom();
    }

    void BtnToDef(EJoyBtnAct arg1)
    {
        if (!this.enabled)
            return;

        // Each default goes through its clamping setter, so the k1 and k2 defaults also update the
        // Cardboard profile, and then the matching slider is refreshed.
        SetValMoveSpeed(DefMoveSpeed);
        SetItemVal(items[0], GetPercentVal_MoveSpeed());

        SetValJoyRightSens(DefRightJoySens);
        SetItemVal(items[1], GetPercentVal_JoyRightSens());

        SetValFOV(DefFOV);
        SetItemVal(items[2], GetPercentVal_FOV());

        SetValK1(DefK1);
        SetItemVal(items[3], GetPercentVal_K1());
        SetValK2(DefK2);
        SetItemVal(items[4], GetpercentVal_K2());
    }

    bool InFight()
    {
        return WinFightUIManager.Inst != null && PhotonTool.pvp != null;
    }

    void SetItemVal(GameObject gobjItem, float val)
    {
        // Rows without a "pro" slider child are skipped silently.
        UISlider sprit = GTool.GetComponentInChildByPath<UISlider>(gobjItem, "pro");
        if (sprit != null)
        {
            sprit.value = val;
        }
    }

    #region 设置NGUI控件显示的时候,设置为百分比
    float GetPercentVal_MoveSpeed()
    {
        return VRManager._MoveSpeedPercent;
    }

    /// <summary>
    /// Maps the value linearly onto 0–1 over its range. For example, the default 0.25 gives (0.25 −
    /// 0.1) / 0.3 = 0.5.
    /// </summary>
    float GetPercentVal_JoyRightSens()
    {
        return (VRManager._RightJoySens - MinRightJoySens) / (MaxRightJoySens - MinRightJoySens);
    }

    /// <summary>
    /// Both operands are cast to float so the division is not done on integers. The default 90
    /// gives 10 / 30 ≈ 0.333.
    /// </summary>
    float GetPercentVal_FOV()
    {
        return (float)(VRManager._FOV - MinFOV) / (float)(MaxFOV - MinFOV);
    }

    /// <summary>
    /// The default 0.34 gives (0.34 − 0.1) / 0.5 = 0.48.
    /// </summary>
    float GetPercentVal_K1()
    {
        return (VRManager._K1 - MinK1) / (MaxK1 - MinK1);
    }

    /// <summary>
    /// The default 0.55 gives (0.55 − 0.2) / 0.9 ≈ 0.389.
    /// </summary>
    float GetpercentVal_K2()
    {
        return (VRManager._K2 - MinK2) / (MaxK2 - MinK2);
    }
    #endregion

    void Update()
    {
        // Full stick deflection up (≥ 1) moves the selection up one row, and from row 0 it wraps
        // to maxIndex. Full deflection down moves it down, wrapping from maxIndex to 0. Every move
        // resets the dwell timer.
        curStayTime += Time.deltaTime;
        if (VRManager._Inst.joyManager.axisVJoyLeft >= 1 && enableNext)
        {
            int last = curSelectedIndex;
            curSelectedIndex--;
            if (curSelectedIndex < 0)
            {
                curSelectedIndex = maxIndex;
            }

            OnSelect(last, curSelectedIndex);
            curStayTime = 0f;
        }

        if (VRManager._Inst.joyManager.axisVJoyLeft <= -1 && enableNext)
        {
            int last = curSelectedIndex;
            curSelectedIndex++;
            if (curSelectedIndex > maxIndex)
            {
                curSelectedIndex = 0;
            }

            OnSelect(last, curSelectedIndex);
            curStayTime = 0f;
        }

        // enableNext is recomputed after the moves. After a move, further moves are blocked until
        // 0.2 s have passed, so holding the stick steps about five rows per second instead of one
        // per frame.
        if (curStayTime >= minStayTimeNeed)
            enableNext = true;
        else
            enableNext = false;

        // Value changes have no dwell throttle. Holding the right stick changes the selected value
        // by one step on every frame until the range limit is reached.
        UpdateSetVal();
    }

    void OnSelect(int lastSelect, int index)
    {
        // When the two indices are equal, the row is only highlighted. Dimming it first would be
        // needless, since it is re-highlighted straight after.
        if (index != lastSelect)
        {
            HighLightAItem(items[lastSelect], false);
        }

        HighLightAItem(items[index], true);
    }

    /// <summary>
    /// Recolours the title, both arrows and the value label of a row: white when selected and a
    /// fixed dim colour otherwise. It also swaps the bar sprite between bright and dark. Each child
    /// lookup is used without a null check, so every row needs all five children.
    /// </summary>
    void HighLightAItem(GameObject gobjItem, bool highLight)
    {
        UILabel title = GTool.GetComponentInChildByPath<UILabel>(gobjItem, "title");
        title.color = highLight ? Color.white : new Color(0.6039216f, 0.68235296f, 0.72156864f);
        UISprite left = GTool.GetComponentInChildByPath<UISprite>(gobjItem, "left_arr");
        left.color = highLight ? Color.white : new Color(121f / 255f, 121f / 255, 121f / 255);
        UISprite right = GTool.GetComponentInChildByPath<UISprite>(gobjItem, "right_arr");
        right.color = highLight ? Color.white : new Color(121f / 255f, 121f / 255, 121f / 255);

        UILabel val = GTool.GetComponentInChildByPath<UILabel>(gobjItem, "pro/txt");
        val.color = highLight ? Color.white : new Color(0.6039216f, 0.68235296f, 0.72156864f);

        UISprite pro = GTool.GetComponentInChildByPath<UISprite>(gobjItem, "pro/mark");
        pro.spriteName = highLight ? "comm_1_bottom_forward_bright" : "comm_1_bottom_forward_dark";
    }

    #region 更新改变按杆值的值

    void UpdateSetVal()
    {
        // Only the selected row reacts, and only to full horizontal deflection of the right stick
        // (≥ 1 raises, ≤ −1 lowers).
        if (curSelectedIndex == 0)
        {
            if (VRManager._Inst.joyManager.axisHJoyRight >= 1)
            {
                SetValMoveSpeed(VRManager._MoveSpeedPercent + StepMoveSpeed);
                SetItemVal(items[0], GetPercentVal_MoveSpeed());
            }
            else if (VRManager._Inst.joyManager.axisHJoyRight <= -1)
            {
                SetValMoveSpeed(VRManager._MoveSpeedPercent - StepMoveSpeed);
                SetItemVal(items[0], GetPercentVal_MoveSpeed());
            }
        }
        else if (curSelectedIndex == 1)
        {
            if (VRManager._Inst.joyManager.axisHJoyRight >= 1)
            {
                SetValJoyRightSens(VRManager._RightJoySens + StepRightJoySens);
                SetItemVal(items[1], GetPercentVal_JoyRightSens());
            }
            else if (VRManager._Inst.joyManager.axisHJoyRight <= -1)
            {
                SetValJoyRightSens(VRManager._RightJoySens - StepRightJoySens);
                SetItemVal(items[1], GetPercentVal_JoyRightSens());
            }
        }
        else if (curSelectedIndex == 2)
        {
            if (VRManager._Inst.joyManager.axisHJoyRight >= 1)
            {
                SetValFOV(VRManager._FOV + StepFOV);
                SetItemVal(items[2], GetPercentVal_FOV());
            }
            else if (VRManager._Inst.joyManager.axisHJoyRight <= -1)
            {
                SetValFOV(VRManager._FOV - StepFOV);
                SetItemVal(items[2], GetPercentVal_FOV());
            }
        }
        else if (curSelectedIndex == 3)
        {
            if (VRManager._Inst.joyManager.axisHJoyRight >= 1)
            {
                SetValK1(VRManager._K1 + StepK1);
                SetItemVal(items[3], GetPercentVal_K1());
            }
            else if (VRManager._Inst.joyManager.axisHJoyRight <= -1)
            {
                SetValK1(VRManager._K1 - StepK1);
                SetItemVal(items[3], GetPercentVal_K1());
            }
        }
        else if (curSelectedIndex == 4)
        {
            if (VRManager._Inst.joyManager.axisHJoyRight >= 1)
            {
                SetValK2(VRManager._K2 + StepK2);
                SetItemVal(items[4], GetpercentVal_K2());
            }
            else if (VRManager._Inst.joyManager.axisHJoyRight <= -1)
            {
                SetValK2(VRManager._K2 - StepK2);
                SetItemVal(items[4], GetpercentVal_K2());
            }
        }
    }
    #endregion

    #region 设置按杆值的值

    void SetValMoveSpeed(float val)
    {
        // Values past either bound are set to that bound, so repeated steps stop at the limit. For
        // example, 0.98 + 0.05 is stored as 1.
        if (val > MaxMoveSpeed)
        {
            val = MaxMoveSpeed;
        }
        if (val < MinMoveSpeed)
        {
            val = MinMoveSpeed;
        }
        VRManager._MoveSpeedPercent = val;
    }

    void SetValJoyRightSens(float val)
    {
        if (val > MaxRightJoySens)
        {
            val = MaxRightJoySens;
        }
        if (val < MinRightJoySens)
        {
            val = MinRightJoySens;
        }
        VRManager._RightJoySens = val;
    }

    /// <summary>
    /// Works on whole degrees. One step per frame, from the default 90, reaches the 110 limit after
    /// 20 frames.
    /// </summary>
    void SetValFOV(int val)
    {
        if (val > MaxFOV)
        {
            val = MaxFOV;
        }
        if (val < MinFOV)
        {
            val = MinFOV;
        }
        VRManager._FOV = val;
    }

    void SetValK1(float val)
    {
        // The previous value is kept so the Cardboard profile is flagged as changed only when the
        // clamped value actually differs. Pushing against a limit therefore does not flag it every
        // frame.
        float lastVal = VRManager._K1;
        if (val > MaxK1)
        {
            val = MaxK1;
        }
        if (val < MinK1)
        {
            val = MinK1;
        }
        VRManager._K1 = val;
        if (VRManager._K1 != lastVal)
        {
            Cardboard.device.profileChanged = true;
        }
        // The distortion coefficient is written to the device profile on every call, whether or
        // not it changed.
        Cardboard.device.Profile.device.distortion.k1 = val;
    }

    void SetValK2(float val)
    {
        // Same pattern as SetValK1, applied to the k2 coefficient and its range.
        float lastVal = VRManager._K2;
        if (val > MaxK2)
        {
            val = MaxK2;
        }
        if (val < MinK2)
        {
            val = MinK2;
        }
        VRManager._K2 = val;
        if (VRManager._K2 != lastVal)
        {
            Cardboard.device.profileChanged = true;
        }
        Cardboard.device.Profile.device.distortion.k2 = val;
    }
    #endregion
}
