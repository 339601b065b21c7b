/*
 * Runs the in-fight HUD. Init wires up the sub-parts, places elements from saved UI positions,
 * subscribes to game events and decides by game mode and player role whether the weapon bag shows.
 * Update steps the per-frame parts, and OnDestroy releases each event listener and the repeating
 * ping refresh that Init started, so any listener added in Init needs a matching release there.
 * Kill events reach the kill feed through RefreshKillData, and the gamepad overrides open
 * settings, the fight result view or weapon selection, or toggle the radar.
 */
using UnityEngine;
using CSUI.Core;
using Fighting;
using Combat.Data;
using UIFight;
using UIFight.Part;
using CSUI;

public class UIFightBase : VRMonoBehaviour
{
    public GameObject btnSetting, btnTab;
    public UILabel waitText;

    /// <summary>
    /// 雷达
    /// </summary>
    public BattleRadioNew minmap;

    public UIFight.Part.PartPing ping = new PartPing();
    public UIFight.Part.PartObserverPerspective obPerspective = new PartObserverPerspective();
    /// <summary>
    /// Kill feed; RefreshKillData feeds it, and Init places its root from saved UI positions.
    /// </summary>
    public UIFight.Part.PartWhoKillWhoManager whokill = new PartWhoKillWhoManager();
    public UIFight.Part.BeHit behit;
    public UIFight.Part.PartTextManager join = new PartTextManager();
    public UIFight.Part.PartKickOut kickout = new PartKickOut();
    public UIFight.Part.PartAutoFire autoFire = new PartAutoFire();
    public UIFight.Part.PartFlashLight flashLight = new PartFlashLight();
    private UIFight.Part.PartReport _report = new UIFight.Part.PartReport();
    

    /// <summary>
    /// 武器推荐
    /// </summary>
    private FightBagManager _bag;

    /// <summary>
    /// Added to rootDmgTxtPanel at runtime and given the layer-5 UI camera.
    /// </summary>
    private NumberEffectManager _numberManager;

    /// <summary>
    /// Taken from an optional fps child, which Init hides.
    /// </summary>
    private UILabel fps;
    public Camera uiCamera;

    #region pulic

    public GameObject rootDmgTxtPanel;

    public void Init()
    {
        //　对象池初始化
        _numberManager = rootDmgTxtPanel.AddComponent<NumberEffectManager>();
        _numberManager.uiCamera = NGUITools.FindCameraForLayer(5).camera;

        waitText.text = string.Empty;
        obPerspective.Init(OnObPerspective);
        ping.Init();
        kickout.Init();
        autoFire.Init();
        TimerSystem.Inst.AddTimer(10000, autoFire.HideEffect);
        whokill.Init();
        minmap.Init();
        flashLight.Init();
        if (PhotonTool.lastRoomData.gameMode == "Pve")
        {
            minmap.gameObject.SetActive(false);
        }

        behit.Init();
        join.Init();

        btnTab.SetActive(false);
        //按钮设置
        UIEventListener.Get(btnSetting).onClick = OpenWinSetting;
        UIEventListener.Get(btnTab).onClick = OpenWinFightInfo;
        // Wait-text updates: id -1 clears the label, and any other id formats the text with the
        // round's wait time.
        EventNotify.Add<int, string>((ushort)57, RefreshWaitTextInfo);
        EventNotify.Add<UIFight.Part.KillInfo>((ushort)UIFight.Event.EventID.KillInfo, RefreshKillData);

        UIEventListener.Get(autoFire.BtnBg.gameObject).onClick = autoFire.BtnClick;
        //绑定聊天内容
        FightEventManager.Instance.AddListener("91", join.AddChatText);
        // Chat lines go to the text part, and prompt messages show in waitText for 2 s.
        FightEventManager.Instance.AddListener("92", SetPromptTextComm);

        EventNotify.Add<bool>((ushort)103, CustomUIEditing);

        // UIDefault receives each element's name and current position, and the returned value
        // replaces that position.
        btnSetting.transform.localPosition = UIDefault.GetLocalPosition(btnSetting.name, btnSetting.transform.localPosition);
        btnTab.transform.localPosition = UIDefault.GetLocalPosition(btnTab.name, btnTab.transform.localPosition);
        minmap.transform.localPosition = UIDefault.GetLocalPosition(minmap.name, minmap.transform.localPosition);
        ping.root.transform.localPosition = UIDefault.GetLocalPosition(ping.root.name, ping.root.transform.localPosition);
        whokill.root.transform.localPosition = UIDefault.GetLocalPosition(whokill.root.name, whokill.root.transform.localPosition);

        _bag = transform.FindChild("Part-Bag").GetComponent<FightBagManager>();
        Vector3 pos = UIDefault.GetLocalPosition(_bag.name, _bag.transform.localPosition);
        // Only x is multiplied by UIAdaption.Scale: with Scale 1.2, an x of 100 becomes 120 and y
        // stays the same.
        pos.x *= UIAdaption.UIAdaption.Scale;
        _bag.transform.localPosition = pos;
        // Gunking and GkS hide the bag and never subscribe to the show/hide or map-change events,
        // so those events cannot reopen it.
        if (PhotonTool.lastRoomData.gameMode == "Gunking" || PhotonTool.lastRoomData.gameMode == "GkS")
        {
            _bag.gameObject.SetActive(false);
        }
        else
        {
            EventNotify.Add<bool>((ushort)EventID.FIGHT_PACKAGE_SHOWORHIDE, OnCloseWponPackge);

            EventNotify.Add((ushort)EventID.VETOFIGHT_CHANGEMAP, OnForceCloseWponPackge); //否决投票更换地图来强制关闭选枪面板

            // Tapping the bag opens the pre-fight panel only outside normal VR mode.
            if (VRManager._Mode != EVRMode.Normal)
                UIEventListener.Get(_bag.gameObject).onClick = OpenFightBefore;
        }
        ushort cMsg = (ushort)MSG.MsgID.KeepOffBeKick;
        // Kick warnings arrive on the broadcast channel keyed by the message ID as a string.
        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(cMsg.ToString(), OnReceiveKeepOffBeKick);//防挂机自己被踢消息提示

        //fps
        Transform trans = transform.Find("fps");
        if (trans != null)
        {
            fps = trans.GetComponent<UILabel>();
            fps.gameObject.SetActive(false);
        }

        _report.Init(transform,null);
        btnSetting.transform.localScale = Vector3.one * UIAdaption.UIAdaption.Scale;
        //裁判
        if (Combat.Data.JudgePlayer.Inst.mode == Combat.Enum.Judge.Judge)//裁判隐藏武器选择
        {
            // The judge and guide-scene rules are applied again in OnCloseWponPackge, so the bag
            // stays hidden when the show event arrives.
            _bag.gameObject.SetActive(false);
        }
        if (GuideManager.Inst != null && GuideManager.Inst.IsGuideScene())//新手练习场强制隐藏礼包界面
        {
            _bag.gameObject.SetActive(false);
        }

        // RefreshPing first runs after 1 s and then every 2 s; OnDestroy cancels it by name.
        InvokeRepeating ("RefreshPing",1f, 2.0f);//ping值限制显示时间

    

    }

    private void  OnReceiveKeepOffBeKick(MsgBase msg)
    {
        MsgKeepOffBeKick msgKick = msg as MsgKeepOffBeKick;
        // Only state 1 queues the warning, formatted with the left and total counts.
        if (msgKick.State == 1)
        {
            InfoQueue.I.Enqueue(string.Format(LanguageManager.GetText("FIGHT_TIP_KEEPOFFBEKICK"), msgKick.LeftCount, msgKick.TotalCount));
        }
    }

    #endregion

    #region mono
    void Update () 
    {
        // The kill feed's OnUpdate does nothing until its Init has run.
        if (whokill != null)
        {
            whokill.OnUpdate();
        }
        if (behit != null)
        {
            behit.OnUpdate();
        }
        if (join != null)
        {
            join.OnUpdate();
        }
        flashLight.OnUpdate();
        if (obPerspective != null)
        {
            obPerspective.OnUpdate();
        }
	}

    void OnDestroy()
    {
        // Releases each listener Init added, including the bag events that Gunking and GkS never
        // subscribed to.
        FightEventManager.Instance.ReleaseListener("91", join.AddChatText);
        FightEventManager.Instance.ReleaseListener("92", SetPromptTextComm);

        EventNotify.Release<bool>((ushort)EventID.FIGHT_PACKAGE_SHOWORHIDE, OnCloseWponPackge);
        EventNotify.Release((ushort)EventID.VETOFIGHT_CHANGEMAP, OnForceCloseWponPackge);
        EventNotify.Release<int, string>((ushort)57, RefreshWaitTextInfo);
        EventNotify.Release<UIFight.Part.KillInfo>((ushort)UIFight.Event.EventID.KillInfo, RefreshKillData);
        EventNotify.Release<bool>((ushort)103, CustomUIEditing);
        flashLight.Clear();
        behit.Clear();
        CancelInvoke("RefreshPing");
        ushort cMsg = (ushort)MSG.MsgID.KeepOffBeKick;//防挂机自己被踢消息提示
        Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>(cMsg.ToString(), OnReceiveKeepOffBeKick);
    }
    #endregion

    #region Draw

    /// <summary>
    /// 设置提示文字
    /// </summary>
    /// <param name="promptText"></param>
    private void SetPromptTextComm(object[] promptText)
    {
        // Expects a string as the first element; the label is cleared 2 s after each call.
        waitText.text = (string)promptText[0];
        Invoke("ClearWaitText", 2f);
    }

    private void ClearWaitText()
    {
        waitText.text = string.Empty;
    }

    /// <summary>
    /// 刷新等待时间
    /// </summary>
    /// <param name="id"></param>
    /// <param name="info"></param>
    private void RefreshWaitTextInfo(int id, string info)
    {
        //触发事件:等待时间改变
        if (id == -1)
            waitText.text = string.Empty;
        else
            waitText.text = string.Format(info, PhotonTool.round.waitTime);
    }

    /// <summary>
    /// 刷新击杀数据
    /// </summary>
    private void RefreshKillData(UIFight.Part.KillInfo info)
    {
        // The kill feed releases info after copying it into a row, so it must not be used after
        // this call.
        whokill.AddKillData(info);
    }

    private void RefreshPing()
    {
        if (ping != null)
            ping.NetworkTimerCallback();
    }


    /// <summary>
    /// 打开设置面板
    /// </summary>
    /// <param name="go"></param>
    private void OpenWinSetting(GameObject go)
    {
        // Notifies pvp, then opens the normal or the VR settings window depending on the VR mode.
        NGUITools.PlaySound(CombatAudio.Inst.LoadAudio("ui_button7"));

        PhotonTool.pvp.OnOpenOtherWin();
        if (VRManager._Mode == EVRMode.Normal)
            CSUI.Core.UIManager.GetInstance().ShowWindow(HudType.WinSetting);
        else
            CSUI.Core.UIManager.GetInstance().ShowWindow(HudType.WinSettingVR);
    }

    /// <summary>
    /// 打开战绩
    /// </summary>
    /// <param name="go"></param>
    private void OpenWinFightInfo(GameObject go)
    {
        NGUITools.PlaySound(CombatAudio.Inst.LoadAudio("ui_button9"));
        //打开window
        PhotonTool.pvp.OpenFightResultFromLocal();
    }

    /// <summary>
    /// 打开开场前选择面板
    /// </summary>
    /// <param name="go"></param>
    private void OpenFightBefore(GameObject go)
    {
        // Opens only while the bag is active, so every rule that hides the bag also blocks this
        // path.
        if (_bag.gameObject.activeSelf)
            CSUI.Core.UIManager.GetInstance().ShowWindow(HudType.winFightReadyPanel);

    }

    /// <summary>
    /// 观察己方角色
    /// </summary>
    /// <param name="go"></param>
    private void OnObPerspective(GameObject go)
    {
        // The left and right observer buttons are told apart by GameObject name and broadcast -1
        // or +1.
        if (go.name.Equals("FightUiLeftButton"))
        {
            EventNotify.Broadcastmsg((ushort)EventID.FIGHT_OBSERVE_PERSON_CHANGED, -1);
        }
        else if (go.name.Equals("FightUiRightButton"))
        {
            EventNotify.Broadcastmsg((ushort)EventID.FIGHT_OBSERVE_PERSON_CHANGED, 1);
        }
    }

    /// <summary>
    /// 是否显示武器选择
    /// </summary>
    private void OnCloseWponPackge(bool active)
    {
        // Guide scenes hide the bag and return before touching the timer; judges get the bag
        // hidden, but the timer is still set.
        if (GuideManager.Inst != null && GuideManager.Inst.IsGuideScene())//新手引导
        {
            _bag.gameObject.SetActive(false);
            return;
        }
        if (Combat.Data.JudgePlayer.Inst.mode == Combat.Enum.Judge.Judge)//裁判
        {
            _bag.gameObject.SetActive(false);
        }
        else
        {
            _bag.gameObject.SetActive(active); 
        }
        int time;
        // Showing sets the ready time to 12, and hiding sets it to 0.
        time = active ? 12 : 0;
        _bag.SetFightReadyTime(time);
    }

    /// <summary>
    /// Used when a veto vote changes the map: hides the bag and the ready panel window.
    /// </summary>
    private void OnForceCloseWponPackge()
    {
        _bag.gameObject.SetActive(false);
        CSUI.Core.UIManager.GetInstance().HideWindow(HudType.winFightReadyPanel);
    }
    #endregion

    public override void  XButton(EJoyBtnAct joyAct)
    {
    }
    //X键
    public override void CroLeftBtn(EJoyBtnAct actType)
    {
        // Acts on release only and records Normal as the settings joystick type; CancelMoJingBtn
        // records MoJing instead.
        if (actType == EJoyBtnAct.UP)
        {            
            GameProData.Inst().FightSettingJoyType = EJoyType.Normal;
            OpenWinSetting(null);
        }
    }

    //Y键
    public override void CroRightBtn(EJoyBtnAct actType)
    {
        if (actType == EJoyBtnAct.UP)
        {
            OpenWinFightInfo(null);
        }
    }

    //A键
    public override void CroDownBtn(EJoyBtnAct actType)
    {
        // The radar type toggles on release.
        if (actType == EJoyBtnAct.UP)
        {
            if (minmap != null)
                minmap.ToggleType();
        }     
    }

    //B键
    public override void BButton(EJoyBtnAct actType)
    {
        if (actType == EJoyBtnAct.UP)
        {
            // Opens settings only with the MoJing joystick type.
            if (VRManager._JoyType==EJoyType.MoJing)
            {
                OpenWinSetting(null);
            }             
        }     
    }
    //Y键
    public override void YButton(EJoyBtnAct joyAct) 
    {
        // Checks the bag through PhotonTool.pvp.uibase and opens the ready panel for any action
        // type, not only release.
        if (PhotonTool.pvp.uibase.GetCanSelectPackge())
        {
            HudManager.Instance.OpenHud(HudType.winFightReadyPanel,HudLoadType.Loader);
        }     
    }

    public bool GetCanSelectPackge()
    {
        // Uses activeInHierarchy, so a hidden parent also makes the bag unselectable.
        return this._bag.gameObject.activeInHierarchy;
    }

    //右上角设置键
    public override void CancelMoJingBtn(EJoyBtnAct actType)
    {
        if (actType==EJoyBtnAct.UP)
        {
            GameProData.Inst().FightSettingJoyType = EJoyType.MoJing;
            OpenWinSetting(null);
        }      
    }

    /// <summary>
    /// While UI layout editing is on, the HUD is parked at x 10000; it returns to the origin
    /// afterwards.
    /// </summary>
    private void CustomUIEditing(bool editing)
    {
        if (editing)
        {
            gameObject.transform.localPosition = Vector3.right * 10000;
        }
        else
        {
            gameObject.transform.localPosition = Vector3.zero;
        }
    }

    #region static method

    /// <summary>
    /// Loads the HUD prefab from Resources, instantiates it under root and returns the instance.
    /// </summary>
    public static GameObject Load(GameObject root)
    {
        GameObject prefab = Resources.Load("Hud/UIFightComponent/UIFightBase", typeof(GameObject)) as GameObject;
        prefab = Instantiate(prefab) as GameObject;
        prefab.transform.parent = root.transform;
        ExpandTools.Reset(prefab.transform);
        return prefab;
    }

    #endregion

    #region Get Set

    /// <summary>
    /// Null until Init has found the Part-Bag child.
    /// </summary>
    public FightBagManager Bag
    {
        get
        {
            return _bag;
        }
    }

    #endregion
}
