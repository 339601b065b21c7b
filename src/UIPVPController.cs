/*
 * Runs the in-fight HUD. Init loads a shared UIFightBase and one mode UI chosen from the room's
 * gameMode string, subscribes to death, rebirth, observer, result and crosshair events, and points
 * the UI camera at a render texture in VR modes. curState, with its previous value, tracks open
 * windows, control, death and observing, and decides when the control root comes back. Controls
 * are hidden by moving ctrlRoot far along x, not by deactivating it. Each joystick input asks
 * HudManager which HUD is on top and forwards it there, to an open result window, or to the mode
 * UI. Clear undoes Init's subscriptions.
 */
using Combat.Data;
using FightRunData = Combat.Data.FightRunData;
using ExitGames.Client.Photon;
using CSUI.Core;
using Combat.Controller.Viewer;
using Fighting;
using Logic;
using UnityEngine;

using Combat.Controller;
using Combat.Enum;

using UIFight;


public class UIPVPController:ObjDebug, IUIFightComponent, IUIModeSpecialBehaviour, IUIFightVRComponent, Interface.IUpdate
{
    private bool testMode = true;

    public enum State
    {
        NONE,
        OPEN_WIN,    //打开窗口时的逻辑在这里处理
        CAN_CTRL,    //能操作的状态
        PLAYER_DIE,   //死亡后的状态,
        JUDGE,       // 裁判状态
        OBSERVER     // 观察者状态
    }

    private State preCurState;
    private State mCurState;
    /// <summary>
    /// Every assignment, even of the same value, shifts the old value into preCurState, so
    /// OnCloseOtherWin can step back to the state held before a window opened; assigning OPEN_WIN
    /// twice in a row leaves preCurState as OPEN_WIN too.
    /// </summary>
    private State curState
    {
        set
        {
            preCurState = mCurState;
            mCurState = value;
        }

        get
        {
            return mCurState;
        }
    }

    public enum PlayerState
    {
        None,
        Reborn,
        Die,
        OpenWin,
        CloseWin,
    }

    protected GameObject ctrlRoot;
    private PlayerState prePlayerState;


    /// <summary>
    /// Refreshed by LoadCurHudWin before each input is routed; winFightUIManage means the fight HUD
    /// itself is on top and input goes to vrInternal or the mode UI.
    /// </summary>
    private HudType hudType = HudType.winFightUIManage;

    /// <summary>
    /// Once the value is Die this setter no longer changes it; any other current value is
    /// overwritten freely.
    /// </summary>
    public PlayerState playerState
    {
        set
        {
            if (_playerState != PlayerState.Die)
            {
                _playerState = value;
            }
        }

        get { return _playerState; }
    }
    public GameObject root;

    private Callback onInitCallback;

    PlayerState _playerState;

    /// <summary>
    /// Component returned when a result window opens; while it is set, fight-HUD input goes to it
    /// instead of uimode, and OnCloseOtherWin sets it back to null.
    /// </summary>
    IUIFightVRComponent vrInternal;
    /// <summary>
    /// Set by LoadCurHudWin to the BaseWin of another HUD that is on top, or null when the fight
    /// HUD is on top.
    /// </summary>
    public IUIFightVRComponent vr;
    public PVPGuide guide;
    [System.NonSerialized]
    public UIFightBase uibase;
    [System.NonSerialized]
    public UIFightModeBase uimode;

    [System.NonSerialized]
    public Crosshair crosshair;
    
    [System.NonSerialized]
    public Combat.Controller.Viewer.CombatJudgeGUI judge;

    public State GetCurState()
    {
        return curState;
    }

    /// <summary>
    /// 外部进来的notify
    /// </summary>
    public virtual void Init(GameObject root, GameObject ctrlRoot, Callback callback)
    {
        winSetting.Read();

        this.ctrlRoot = ctrlRoot;
        this.root = root;
        onInitCallback = callback;

        guide = new PVPGuide();

        // The HUD close callback and the dispatcher event both lead to OnCloseHudWindow, so
        // closing any other HUD restores the fight controls.
        HudManager.Instance.onCloseHud = OnCloseHudWindow;
        CSUI.Core.EventDispatcher.GetInstance().MainEventManager.AddEventListener<HudType>("event_closen_HudType", OnCloseHudWindow);
        EventNotify.Add<object[], bool>(EventDefineing.OpenResultWindowFromServer, OpenFightResultFromServer);
        EventNotify.Add(EventDefineing.SelfReborn, OnSelfReborn);
        EventNotify.Add(EventDefineing.SelfDie, OnSelfDie);
        EventNotify.Add(EventDefineing.ChangeToObserver, OnToObserver);
        // SwitchMode must run before InitOpenWin, guide.Init and the judge setup, because those
        // read the uibase and uimode it creates.
        SwitchMode(ctrlRoot);

        EventNotify.Add<FightRunData>(EventDefineing.RefreshShootCrosshair, RefreshCrosshair);
        // Broadcasting null right after subscribing makes RefreshCrosshair run once with null data
        // at startup.
        EventNotify.Broadcastmsg<FightRunData>(EventDefineing.RefreshShootCrosshair, null);


        // Each of the three VR modes spawns its own prefab at the origin and makes the UI camera
        // render into the shared UIRenderTxu texture, cleared to fully transparent black; only
        // Cardboard also creates its SDK with VR mode on and tap-trigger, settings and back
        // buttons off.
        if (VRManager._Mode == EVRMode.VRGear)
        {
            var gui = CSUI.Core.UIManager.GetInstance().UICamera;
            GameObject vrgearNs = GameObject.Instantiate(Resources.Load("VR/FightUIGear")) as GameObject;
            vrgearNs.transform.position = Vector3.zero;
            vrgearNs.name = "_VRUIGear";
            gui.targetTexture = Resources.Load<RenderTexture>("VR/UIRenderTxu");
            gui.clearFlags = CameraClearFlags.SolidColor;
            gui.backgroundColor = new Color(0, 0, 0, 0);
        }
        else if (VRManager._Mode == EVRMode.VRCardboard)
        {
            var gui = CSUI.Core.UIManager.GetInstance().UICamera;
            GameObject vrgearNs = GameObject.Instantiate(Resources.Load("VR/FightUICardboard")) as GameObject;
            vrgearNs.transform.position = Vector3.zero;
            vrgearNs.name = "_VRUICardboard";
            gui.targetTexture = Resources.Load<RenderTexture>("VR/UIRenderTxu");
            gui.clearFlags = CameraClearFlags.SolidColor;
            gui.backgroundColor = new Color(0, 0, 0, 0);

            Cardboard.Create();
            Cardboard.SDK.VRModeEnabled = true;
            Cardboard.SDK.TapIsTrigger = false;
            Cardboard.SDK.EnableSettingsButton = false;
            Cardboard.SDK.BackButtonMode = Cardboard.BackButtonModes.Off;
        }
        else if (VRManager._Mode == EVRMode.NibiruVR)
        {
            var gui = CSUI.Core.UIManager.GetInstance().UICamera;
            GameObject vrgearNs = GameObject.Instantiate(Resources.Load("VR/FightUINibiru")) as GameObject;
            vrgearNs.transform.position = Vector3.zero;
            vrgearNs.name = "_VRUINibiru";
            gui.targetTexture = Resources.Load<RenderTexture>("VR/UIRenderTxu");
            gui.clearFlags = CameraClearFlags.SolidColor;
            gui.backgroundColor = new Color(0, 0, 0, 0);
        }

        //这里开始要注意窗口加载前面逻辑的先后
        InitOpenWin();
        //这里开始要注意窗口加载前面逻辑的先后
        guide.Init(this);

        // In judge mode the controls stay hidden and SubUIManager is skipped; the judge GUI is
        // then loaded under uibase's GameObject.
        if (JudgePlayer.Inst.mode != JudgeEnum.undefined)
        {
            HideCtrlRoot();
        }
        else
        {
            SubUIManager.Initialize(root);
        }

        if (JudgePlayer.Inst.mode != JudgeEnum.undefined)
        {
            judge = CombatJudgeGUI.Load(this.uibase.gameObject).GetComponent<CombatJudgeGUI>();
        }
    }

    /// <summary>
    /// Uses the same PLAYER_DIE state as OnSelfDie, so a later OnCloseOtherWin keeps the controls
    /// hidden; unlike OnSelfDie it does not notify uimode.
    /// </summary>
    private void OnToObserver()
    {
        curState = State.PLAYER_DIE;

        if (uibase.minmap != null)
        {
            uibase.minmap.needLerp = false;
        }

        HideCtrlRoot();
        uibase.obPerspective.SetActive(true);
        //暂停募建
        EventNotify.Broadcastmsg(EventDefineing.EnableMojingBtn, false);
    }

    /// <summary>
    /// WinFightUIManager.OnDestroy calls this; without it the subscriptions made in Init stay
    /// registered after the fight window is gone.
    /// </summary>
    public void Clear()
    {
       
        // Removes the dispatcher listener, the HUD close callback and the EventNotify subscriptions
        // made in Init.
        CSUI.Core.EventDispatcher.GetInstance().MainEventManager.RemoveEventListener<HudType>("event_closen_HudType",OnCloseHudWindow);
        HudManager.Instance.onCloseHud = null;
        EventNotify.Release<object[], bool>(EventDefineing.OpenResultWindowFromServer, OpenFightResultFromServer);
        EventNotify.Release(EventDefineing.SelfReborn, OnSelfReborn);
        EventNotify.Release(EventDefineing.SelfDie, OnSelfDie);
        EventNotify.Release(EventDefineing.ChangeToObserver, OnToObserver);
        EventNotify.Release<FightRunData>(EventDefineing.RefreshShootCrosshair, RefreshCrosshair);
    }

    /// <summary>
    /// 刷新准星
    /// </summary>
    /// <param name="wpon"></param>
    public void RefreshCrosshair(FightRunData wpon)
    {
        // Static call: the refresh does not use this instance's crosshair field.
        Crosshair.RefreshCrosshair(wpon);
    }

    /// <summary>
    /// 根据不同模式切换子ui
    /// </summary>
    public virtual void SwitchMode(GameObject crtlRoot)
    {
        // uibase is loaded before the mode UI; both attach under the same root.
        uibase = UIFightBase.Load(root).GetComponent<UIFightBase>();
        uibase.Init();

        // A missing room record is replaced by a fresh QualifyingRoomData, so the switch below
        // uses whatever gameMode that new object holds.
        if (PhotonTool.lastRoomData == null)
        {
            PhotonTool.lastRoomData = new QualifyingRoomData();
        }

        //战斗模式判断：
        string gameMode = PhotonTool.lastRoomData.gameMode;
        // Several codes share one mode UI: "Inf" and "Vinf" both load UIFightModeINF. A null or
        // unknown code falls through to default and loads UIFightModeATH.
        switch (gameMode)
        {
            case "Tr":
            case "Trb":
            case "Trb5v5":   
            case "Anni":
            case "Ttrb":
            case "Gost":            
            case "Gtrb":
            case "Qua":
            case "Tqua":
                uimode = UIFightModeTRB.Load(root).GetComponent<UIFightModeBase>();
                break;
            case "Inf":
            case "Vinf":
                uimode = UIFightModeINF.Load(root).GetComponent<UIFightModeBase>();
                break;
            case "Pve":
                uimode = UIFightModePve.Load(root).GetComponent<UIFightModeBase>();
                break;
            case "Bighead":
                uimode = UIFightModeBigHead.Load(root).GetComponent<UIFightModeBase>();
                break;
            case "Gunking":
            case "GkS":
                uimode = UIFightModeGunKing.Load(root).GetComponent<UIFightModeBase>();
                break;
            case "Person":
            case "Path":
                uimode = UIFightModePerson.Load(root).GetComponent<UIFightModeBase>();
                break;
            case "That":
            case "Thuav":
                uimode = UIFightModePerTeam.Load(root).GetComponent<UIFightModeBase>();
                break;
            case "PersonS":
                uimode = UIFightModePerson_S.Load(root).GetComponent<UIFightModeBase>();
                break;
            case "Mpe":
            case "Moba":
            case "ArkNew":
                uimode = UIFightModeRaid.Load(root).GetComponent<UIFightModeBase>();
                break;
            case "Occ":
            case "Socc":
                uimode = UIFightModeOcc.Load(root).GetComponent<UIFightModeBase>();
                break;       
            case "Guide":
                // Guide mode uses the TRB UI only when GuideManager exists and reports the
                // advanced guide scene; otherwise it gets ATH, as the default does.
                if (GuideManager.Inst != null && GuideManager.Inst.IsAdvancedGuideScene())
                {
                    uimode = UIFightModeTRB.Load(root).GetComponent<UIFightModeBase>();
                }
                else
                {
                    uimode = UIFightModeATH.Load(root).GetComponent<UIFightModeBase>();
                }
                break;
			case "Bko":
                uimode = UIFightModeBKO.Load(root).GetComponent<UIFightModeBKO>();
				break;
            default:
                uimode = UIFightModeATH.Load(root).GetComponent<UIFightModeBase>();
                break;
        }
		
        uimode.Init(crtlRoot);
    }

    /// <summary>
    /// 接收服务器的Notify
    /// </summary>
    public virtual void OpenFightResultFromServer(object[] gameover, bool isWin)
    {
        // The result is reported only when room data exists; the result window opens either way.
        if (PhotonTool.lastRoomData != null)
        {
            GTool.SendGameResultDot(PhotonTool.lastRoomData.modeID, PhotonTool.lastRoomData.roomID, isWin);
        }


        OnOpenOtherWin();
        // The returned component becomes vrInternal, so while the fight HUD is on top, later
        // inputs reach the result window rather than uimode.
        vrInternal = uimode.OpenFightGameOver(gameover, isWin);
    }

    /// <summary>
    /// 弹出本地的失败界面
    /// </summary>
    public virtual void OpenFightResultFromLocal()
    {
        OnOpenOtherWin();   
        vrInternal = uimode.OpenLocalFightResult();
    }

    public virtual void OpenFightReady()  //打开准备的界面
    {
        OnOpenOtherWin();
    }

    /// <summary>
    /// Hides the UI as OnOpenOtherWin does but leaves curState unchanged, NONE at startup, so the
    /// first OnCloseOtherWin restores NONE and may then show the controls.
    /// </summary>
    public void InitOpenWin()
    {
        HideCtrlRoot();
        uibase.obPerspective.root.SetActive(false);
        uimode.OnOpenOtherWin();
    }

    /// <summary>
    /// 打开窗口的统一接口
    /// </summary>
    public virtual void OnOpenOtherWin()
    {
        // Entering OPEN_WIN stores the prior state, for example CAN_CTRL or PLAYER_DIE, in
        // preCurState for OnCloseOtherWin.
        curState = State.OPEN_WIN;
        HideCtrlRoot();
        uibase.obPerspective.root.SetActive(false);

        uimode.OnOpenOtherWin();
    }

    /// <summary>
    /// 关闭窗口的统一接口
    /// </summary>
    public virtual void OnCloseOtherWin()
    {
        // Trace: CAN_CTRL, then a window opens (OPEN_WIN, previous CAN_CTRL), then it closes,
        // which restores CAN_CTRL and shows controls. If the player died first, PLAYER_DIE is
        // restored and the controls stay hidden. The else branch reassigns CAN_CTRL, which also
        // sets preCurState to CAN_CTRL.
        if (curState != State.CAN_CTRL)
        {
            curState = preCurState;
        }
        else
        {
            curState = State.CAN_CTRL;
        }

        // Controls return only when the player is not dead and the viewer is in Default or
        // GAMEPLAYERPREFERENCE view.
        if (curState != State.PLAYER_DIE &&
            (CombatViewerManager.Instance.ViewType == ViewerType.Default ||
            CombatViewerManager.Instance.ViewType == ViewerType.GAMEPLAYERPREFERENCE))
        {
            ShowCtrlRoot();
        }

        uibase.obPerspective.SetActive();
        uimode.OnCloseOtherWin();
        // With vrInternal cleared, fight-HUD input falls back to uimode, or uibase for some
        // buttons.
        vrInternal = null;
    }

    public virtual void OnCloseHudWindow(HudType type)
    {
        // Closing the fight HUD itself is ignored; closing any other HUD is treated as closing an
        // overlay window.
        if (type != HudType.winFightUIManage)
        {
            OnCloseOtherWin();
        }
    }

    /// <summary>
    /// 玩家在战斗中重生的接口
    /// </summary>
    public virtual void OnSelfReborn()
    {
        // In judge mode rebirth changes nothing, so the judge layout keeps the controls hidden.
        if (JudgePlayer.Inst.mode == JudgeEnum.undefined)
        {
            curState = State.CAN_CTRL;
            ShowCtrlRoot();
            uibase.obPerspective.SetActive(false);
            if (PlayerHpManager.Inst != null)
            {
                PlayerHpManager.Inst.ownerid = -1;
            }
            uimode.OnSelfReborn();
        }
    }

    /// <summary>
    /// 玩家死亡后的接口
    /// </summary>
    public virtual void OnSelfDie()
    {
        Log("OnSelfDie",Time.time);
        // PLAYER_DIE keeps OnCloseOtherWin from showing the controls until OnSelfReborn sets
        // CAN_CTRL.
        curState = State.PLAYER_DIE;

        if (uibase.minmap != null)
        {
            uibase.minmap.needLerp = false;
        }
        HideCtrlRoot();
        uibase.obPerspective.SetActive(true);
        uimode.OnSelfDie();
    }

    public void HideCtrlRoot()
    {
        // Moving 10000 units along x keeps the objects active while off screen; ShowCtrlRoot
        // resets x and z to 0 and keeps y.
        ctrlRoot.transform.localPosition = Vector3.right * 10000;
    }

    public void ShowCtrlRoot()
    {
        ctrlRoot.transform.localPosition = new Vector3( 0, ctrlRoot.transform.localPosition.y, 0);
    }

    /// <summary>
    /// Same off-screen move for the whole root; showing resets x and z to 0 and keeps y.
    /// </summary>
    public void SetRootVisible(bool visible)
    {
        if (visible)
        {
            root.transform.localPosition = new Vector3(0, root.transform.localPosition.y, 0);
        }
        else
        {
            root.transform.localPosition = Vector3.right * 10000;
        }
    }

    /// <summary>
    /// WinFightUIManager.Update calls this every frame; the mode UI ticks before the guide.
    /// </summary>
    public void OnUpdate()
    {
        if (uimode != null)
        {
            uimode.OnUpdate();
        }
        
        if (guide != null)
        {
            guide.OnUpdate();
        }
    }

    public virtual void Close()
    {

    }

    #region VR 操作

    /// <summary>
    /// Direction inputs go to the top HUD's vr when another HUD is open, otherwise to vrInternal;
    /// when vrInternal is null they do nothing, because uimode is not a fallback for directions.
    /// </summary>
    public void ToLeft()
    {
        LoadCurHudWin();
        if (hudType != HudType.winFightUIManage)
        {
            vr.ToLeft();
        }
        else
        {
            if (vrInternal != null)
                vrInternal.ToLeft();
            else
            {
            }
        }
    }

    public void ToRight()
    {
        LoadCurHudWin();
        if (hudType != HudType.winFightUIManage)
        {
            vr.ToRight();
        }
        else
        {
            if (vrInternal != null)
                vrInternal.ToRight();
            else
            {
            }
        }
    }

    public void ToTop()
    {
        LoadCurHudWin();
        if (hudType != HudType.winFightUIManage)
        {
            vr.ToTop();
        }
        else
        {
            if (vrInternal != null)
                vrInternal.ToTop();
            else
            {
            }
        }
    }

    public void ToBottom()
    {
        LoadCurHudWin();
        if (hudType != HudType.winFightUIManage)
        {
            vr.ToBottom();
        }
        else
        {
            if (vrInternal != null)
                vrInternal.ToBottom();
            else
            {
            }
        }
    }


    /// <summary>
    /// For another HUD only OnPress is forwarded; when the fight HUD is on top every action type
    /// reaches vrInternal or uimode.
    /// </summary>
    public void AButton(EJoyBtnAct joyAct)
    {
        LoadCurHudWin();

        if (hudType != HudType.winFightUIManage)
        {
            if(joyAct == EJoyBtnAct.OnPress)
                vr.AButton(joyAct);
        }
        else
        {
            if (vrInternal != null)
            {
                vrInternal.AButton(joyAct);
            }
            else if (uimode != null)
            {
                uimode.AButton(joyAct);
            }
        }
    }

    public void XButton(EJoyBtnAct joyAct)    //跳的按钮需要SHort和LongPress都只能响应一次，按住不能跳
    {
        // Any other action type returns here before LoadCurHudWin runs, so hudType and vr keep
        // their last values.
        if (joyAct == EJoyBtnAct.OnPress || joyAct == EJoyBtnAct.LongPress)
        {
            LoadCurHudWin();

            if (hudType != HudType.winFightUIManage)
            {
                vr.XButton(joyAct);
            }
            else
            {
                if (vrInternal != null)
                {
                    vrInternal.XButton(joyAct);
                }
                else if (uimode != null)
                {
                    uimode.XButton(joyAct);
                }
            }
        }
    }

    /// <summary>
    /// B, Y and the four cross buttons pass on only OnPress, whichever window is on top.
    /// </summary>
    public void BButton(EJoyBtnAct joyAct)
    {
        if (joyAct == EJoyBtnAct.OnPress)
        {
            LoadCurHudWin();

            if (hudType != HudType.winFightUIManage)
            {
                vr.BButton(joyAct);
            }
            else
            {
                if (vrInternal != null)
                {
                    vrInternal.BButton(joyAct);
                }
                else if (uimode != null)
                {
                    uimode.BButton(joyAct);
                }
            }
        }
    }

    public void YButton(EJoyBtnAct joyAct)
    {
        if (joyAct == EJoyBtnAct.OnPress)
        {
            LoadCurHudWin();
            if (hudType != HudType.winFightUIManage)
            {
                vr.YButton(joyAct);
            }
            else
            {
                if (vrInternal != null)
                {
                    vrInternal.YButton(joyAct);
                }
                else if (uimode != null)
                {
                    uimode.YButton(joyAct);
                }
            }
        }
    }

    /// <summary>
    /// Shoulder and trigger buttons pass on every action type, so press, hold and release all reach
    /// the target.
    /// </summary>
    public void LBButton(EJoyBtnAct joyAct)
    {
        LoadCurHudWin();
        if (hudType != HudType.winFightUIManage)
        {
            vr.LBButton(joyAct);
        }
        else
        {
            if (vrInternal != null)
            {
                vrInternal.LBButton(joyAct);
            }
            else if (uimode != null)
            {
                uimode.LBButton(joyAct);
            }
        }
    }

    public void RBButton(EJoyBtnAct joyAct)
    {
        LoadCurHudWin();
        if (hudType != HudType.winFightUIManage)
        {
            vr.RBButton(joyAct);
        }
        else
        {
            if (vrInternal != null)
            {
                vrInternal.RBButton(joyAct);
            }
            else if (uimode != null)
            {
                uimode.RBButton(joyAct);
            }
        }
    }

    public void RTButton(EJoyBtnAct actType)
    {
        LoadCurHudWin();
        if (hudType != HudType.winFightUIManage)
        {
            vr.RTButton(actType);
        }
        else
        {
            if (vrInternal != null)
            {
                vrInternal.RTButton(actType);
            }
            else if (uimode != null)
            {
                uimode.RTButton(actType);
            }
        }
    }

    public void LTButton(EJoyBtnAct actType)
    {
        LoadCurHudWin();
        if (hudType != HudType.winFightUIManage)
        {
            vr.LTButton(actType);
        }
        else
        {
            if (vrInternal != null)
            {
                vrInternal.LTButton(actType);
            }
            else if (uimode != null)
            {
                uimode.LTButton(actType);
            }
        }
    }

    public void CroTopBtn(EJoyBtnAct actType)
    {
        if (actType == EJoyBtnAct.OnPress)
        {
            LoadCurHudWin();
            if (hudType != HudType.winFightUIManage)
            {
                vr.CroTopBtn(actType);
            }
            else
            {
                if (vrInternal != null)
                {
                    vrInternal.CroTopBtn(actType);
                }
                else if (uimode != null)
                {
                    uimode.CroTopBtn(actType);
                }
            }
        }
    }

    public void CroDownBtn(EJoyBtnAct actType)
    {
        if (actType == EJoyBtnAct.OnPress)
        {
            LoadCurHudWin();

            if (hudType != HudType.winFightUIManage)
            {
                vr.CroDownBtn(actType);
            }
            else
            {
                if (vrInternal != null)
                {
                    vrInternal.CroDownBtn(actType);
                }
                else if (uimode != null)
                {
                    uimode.CroDownBtn(actType);
                }
            }
        }
    }

    /// <summary>
    /// Fallback order is vrInternal, then uibase, then uimode; uimode gets the input only when
    /// uibase is null.
    /// </summary>
    public void CroLeftBtn(EJoyBtnAct actType)
    {
        if (actType == EJoyBtnAct.OnPress)
        {
            LoadCurHudWin();

            if (hudType != HudType.winFightUIManage)
            {
                vr.CroLeftBtn(actType);
            }
            else
            {
                if (vrInternal != null)
                {
                    vrInternal.CroLeftBtn(actType);
                }
                else if (uibase != null)
                {
                    uibase.CroLeftBtn(actType);
                }
                else if (uimode != null)
                {
                    uimode.CroLeftBtn(actType);
                }
            }
        }
    }

    public void CroRightBtn(EJoyBtnAct actType)
    {
        if (actType == EJoyBtnAct.OnPress)
        {
            LoadCurHudWin();

            if (hudType != HudType.winFightUIManage)
            {
                vr.CroRightBtn(actType);
            }
            else
            {
                if (vrInternal != null)
                {
                    vrInternal.CroRightBtn(actType);
                }
                else if (uibase != null)
                {
                    uibase.CroRightBtn(actType);
                }
                else if (uimode != null)
                {
                    uimode.CroRightBtn(actType);
                }
            }
        }
    }

    /// <summary>
    /// As with AButton, only OnPress reaches another HUD, while every action type reaches
    /// vrInternal or uimode.
    /// </summary>
    public void OKMoJingBtn(EJoyBtnAct joyAct)
    {
        LoadCurHudWin();
        if (hudType != HudType.winFightUIManage)
        {
            if(joyAct == EJoyBtnAct.OnPress)
                vr.OKMoJingBtn(joyAct);
        }
        else
        {
            if (vrInternal != null)
            {
                vrInternal.OKMoJingBtn(joyAct);
            }
            else if (uimode != null)
            {
                uimode.OKMoJingBtn(joyAct);
            }
        }
    }

    /// <summary>
    /// Puts uibase ahead of uimode in the fallback, as the cross left and right buttons do.
    /// </summary>
    public void CancelMoJingBtn(EJoyBtnAct joyAct)
    {
        LoadCurHudWin();
        if (hudType != HudType.winFightUIManage)
        {
            if(joyAct == EJoyBtnAct.OnPress)
                vr.CancelMoJingBtn(joyAct);
        }
        else
        {
            if (vrInternal != null)
            {
                vrInternal.CancelMoJingBtn(joyAct);
            }
            else if (uibase != null)
            {
                uibase.CancelMoJingBtn(joyAct);
            }
            else if (uimode != null)
            {
                uimode.CancelMoJingBtn(joyAct);
            }
        }
    }

    #endregion

    /// <summary>
    /// Read again on every input, so routing follows whichever HUD HudManager has open right now; a
    /// null HUD counts as the fight HUD. It returns true for the fight HUD, but the input methods
    /// here ignore the value.
    /// </summary>
    private bool LoadCurHudWin()
    {
        var hud = HudManager.Instance.CurOpenHud;

        if (hud == null || hud.HudType == HudType.winFightUIManage)
        {
            vr = null;
            hudType = HudType.winFightUIManage;
            return true;
        }
        else
        {
            hudType = hud.HudType;
            vr = hud.BaseWin;
            return false;
        }
    }

    #region backup

    public GameObject GetRoot()
    {
        return root;
    }

    [System.Obsolete("这个弃用函数//")]
    public void Init()
    { }



    public void Switch(FightWin win)
    {
        this.vr = null;

        switch (win)
        {
            case FightWin.FightInfo:
                break;

            case FightWin.FightUIManage:
                break;
            default:
                this.vr = null;
                break;
        }
    }

    #endregion
}
