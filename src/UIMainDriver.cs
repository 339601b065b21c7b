using UnityEngine;
using System.Collections;
using CSUI.Core;
using Broadcast;
using AppStart;
#if UNITY_EDITOR || UNITY_IPHONE || UNITY_ANDROID
using Wx;
#endif
public class UIMainDriver : MonoBehaviour
{
    public static UIMainDriver Inst;
    private FxPlay _clickEffect;

    void Awake()
    {
        Inst = this;
    }
    void OnEnable()
    {
        RegisterEvent();
    }
    void OnDisable()
    {
        UnRegisterEvent();
    }
    public void RegisterEvent()
    {
        EventDispatcher.GetInstance().MainEventManager.AddEventListener<HudType>("event_open_HudType", OnShowTopBarType);
        EventDispatcher.GetInstance().MainEventManager.AddEventListener<HudType>("event_closen_HudType", OnCloseHudType);
        BroadcastMsg.Instance.AddListener(WinQualifyingRoomMsg.UpdateQualifyingRoomState.ToString(), OnUpdateQualifyingRoomState);
        BroadcastMsg.Instance.AddListener(WinQualifyingRoomMsg.UpdateOfflineRemindEnterQualifyingGame.ToString(), OnUpdateOfflineRemindEnterQualifyingGame);
        BroadcastMsg.Instance.AddListener(WinQualifyingRoomMsg.QualifyingEnterFight.ToString(), OnQualifyingEnterFight);
        BroadcastMsg.Instance.AddListener(TQMsg.TQGoToBattle.ToString(), OnTeamQualifyingEnterFight);
        BroadcastMsg.Instance.AddListener(HUD_ACTIVITY.HUD_ACTIVITY_REWARD_SHOW.ToString(), HandleActivityTipPop);
    }
    public void UnRegisterEvent()
    {
        EventDispatcher.GetInstance().MainEventManager.RemoveEventListener<HudType>("event_open_HudType", OnShowTopBarType);
        EventDispatcher.GetInstance().MainEventManager.RemoveEventListener<HudType>("event_closen_HudType", OnCloseHudType);
        BroadcastMsg.Instance.ReleaseListener(WinQualifyingRoomMsg.UpdateQualifyingRoomState.ToString(), OnUpdateQualifyingRoomState);
        BroadcastMsg.Instance.ReleaseListener(WinQualifyingRoomMsg.UpdateOfflineRemindEnterQualifyingGame.ToString(), OnUpdateOfflineRemindEnterQualifyingGame);
        BroadcastMsg.Instance.ReleaseListener(WinQualifyingRoomMsg.QualifyingEnterFight.ToString(), OnQualifyingEnterFight);
        BroadcastMsg.Instance.ReleaseListener(TQMsg.TQGoToBattle.ToString(), OnTeamQualifyingEnterFight);
        BroadcastMsg.Instance.ReleaseListener(HUD_ACTIVITY.HUD_ACTIVITY_REWARD_SHOW.ToString(), HandleActivityTipPop);

        GameRunningData.Instance.ReqJoinGame = false;
        PhoneEscapeHandle.Clear();
    }

    IEnumerator CoStart()
    {
        UIManager.GetInstance().ClearAllWindow();
        //加载Hud_TopBar
        yield return 0;
        UIManager.GetInstance().ShowWindow(HudType.Hud_TopBar);
        yield return 0;

        if (PhonePlatformEvent.Firstlogin )
        {
            int serverid = AppStartManager.Inst.remote.curRemote.id;
            string servername = AppStartManager.Inst.remote.curRemote.name;
            PhonePlatformEvent.Firstlogin = false;
            PhonePlatformEvent.PlatformRoleInfo(serverid.ToString(), servername);
        }

        ProxyPlayer.Instance.RefreshDiamondDouble(null);


        //红点
        BroadcastMsg.Instance.Broadcast(PlayerMsg.LevelUp.ToString());

        //加载end
        AppStartManager.Inst.AppStartFinish();

        GameProData.Inst().isFirstEnterGame = true;

        //战斗内引导
        GuideManager.Inst.RunStepEnd();

        //被顶号了，通知客户端登录Photon游戏
        if (ProxyQualifyingTeam.Instance.GameData != null)
        {
            Invoke("TQualifyingEnterFight", 2.5f);
        }
        bool showUI = false;
        if (!HandleESMatch())
        {
            if (InitWaitRoom())
            {
                showUI = true;
            }
        }

        //加载资源找回Dlg
        DefaultOpenRetrieve(showUI);

        //领奖
        HandleESReward();

        //自动匹配
        HandleESAutoToMatch();

        //弹窗活动
        if (ProxyActivity.Instance.MsgActivityShow != null && ProxyActivity.Instance.MsgActivityShow.ShowDatas != null)
        {
            foreach (var item in ProxyActivity.Instance.MsgActivityShow.ShowDatas)
            {
                if (item.ActivityRewardType == ActivityRewardType.PopTip)
                {
                    BroadcastMsg.Instance.Broadcast(HUD_ACTIVITY.HUD_ACTIVITY_REWARD_SHOW.ToString());
                    break;
                }
            }
        }
        //初始化判提模式
        Combat.Data.JudgePlayer.Inst.mode = Combat.Enum.Judge.None;
    }
    void Start()
    {
        StartCoroutine(CoStart());
    }

    void Update()
    {
#if UNITY_EDITOR || UNITY_IPHONE || UNITY_ANDROID
        if (Input.GetMouseButtonUp(0) && UIManager.GetInstance().GetGameWindow(HudType.Hud_TopBar) != null)
        {
            Vector3 mousePosition = Input.mousePosition;
            Vector3 position = UIManager.GetInstance().UICamera.ScreenToWorldPoint(mousePosition);
            position.z = 0;
            if (_clickEffect == null)
            {
                _clickEffect = Pool.Inst.Instantiatego(Pool.PrefabType.EFFECT, "click", position, Quaternion.identity).GetComponent<FxPlay>();
            }
            _clickEffect.transform.parent = UIManager.GetInstance().UICamera.transform;
            _clickEffect.transform.localScale = Vector3.one;
            _clickEffect.transform.position = position;
            _clickEffect.transform.rotation = Quaternion.identity;
            _clickEffect.Play();
        }
#endif
    }

    //处理ES匹配
    private bool HandleESAutoToMatch()
    {
        bool result = false;
        if(GameProData.Inst().DataManagerES.needToMatch)
        {
            GameProData.Inst().DataManagerES.ClearRoomData();
            new NetSendESStartMatch(GameProData.Inst().DataManagerES.curMatchId);
            result = true;
            GameProData.Inst().DataManagerES.needToMatch = false;
        }
        return result;
    }

    //处理ES领奖
    private void HandleESReward()
    {
        if (GameProData.Inst().DataManagerES.msgGetRewardCache != null)
        {
            GameProData.Inst().DataManagerES.msgGetRewardCache.Send();
        }
    }

    //处理ES匹配
    private bool HandleESMatch()
    {
        bool result = false;
        if(GameProData.Inst().DataManagerES.State == EESState.MatchSuccess)
        {
            WinESMatch.SetVisibleStatic(true);
            result = true;

            if (GameProData.Inst().DataManagerES.enableFight)
            {
                ReceiveNotify.AddMessage(44);
            }
        }
        else if(GameProData.Inst().DataManagerES.State == EESState.WaitForNext)
        {
            result = true;
            ESRoomData roomData = new ESRoomData();
            roomData.AddSelf();
            GameProData.Inst().DataManagerES.SetRoomData(roomData);
            WinESMatch.SetVisibleStatic(true);
        }
        else if(GameProData.Inst().DataManagerES.State == EESState.End)
        {
            result = true;
            GameProData.Inst().DataManagerES.winStartType = EESMatchType.RT;
            UIManager.GetInstance().ShowWindow(HudType.WinESports);
        }
        return result;
    }

    private bool InitWaitRoom()
    {
        if (GuideManager.Inst.IsGuideRuning())
        {
            return true;
        }

        if (Combat.Data.JudgePlayer.Inst.mode == Combat.Enum.Judge.Judge)
        {
            PlayerData data = null;
            bool got = false;
            for (int i = 0; i < GameProData.Inst().playerDataListByJudge.Count; i++)
            {
                data = GameProData.Inst().playerDataListByJudge[i];
                if (data.id == GameProData.Inst().player.me.playerID)
                {
                    got = true;
                }
            }
            if (got == false)
            {
                UIManager.GetInstance().ShowWindow(HudType.winCreateRoom_v1);
                return false;
            }
        }

        if (GameProData.Inst().curSelectRoom != null)
        {

            //天梯娱乐模式
            if (GameProData.Inst().LastGameMode == "AthS")
            {
                return false;
            }
            
            //新手引导
            if (GameProData.Inst().LastGameMode == "Guide")
            {
                return false;
            }

            if (GameProData.Inst().IsEnterGvGBattle)
            {
                GameProData.Inst().IsEnterGvGBattle = false;
                UIManager.GetInstance().ShowWindow(HudType.winWaitRoomGvG, HudType.WinGVG);

                if (GameProData.Inst().IsEnterGvGFight)
                {
                    TipSystem.Inst.CloseAllTipWithoutCallback();
                    ReceiveNotify.AddMessage(11);
                }
                return true;
            }

            GameProData.Inst().isSendMsgByRoom = false;
            UIManager.GetInstance().ShowWindow(HudType.winWaitRoom_v1, HudType.winCreateRoom_v1);
        }
        else
        {
            // 更新玩家离线被提示回到房间
            OnUpdateOfflineRemindEnterQualifyingGame();

            if (GameProData.Inst().LastGameMode == "AthS" || GameProData.Inst().LastGameMode == "GkS" || GameProData.Inst().LastGameMode == "PersonS")
            {
                UIManager.GetInstance().ShowWindow(HudType.WinSingleMission);
            }
            else  if (GameProData.Inst().LastGameMode == "Mpe" || GameProData.Inst().LastGameMode == "Moba" || GameProData.Inst().LastGameMode == "ArkNew")
            {
                StartCoroutine(CoOpenRaidWin());
                return false;
            }
            else if (GameProData.Inst().IsEnterGvGBattle)
            {
                GameProData.Inst().IsEnterGvGBattle = false;
                UIManager.GetInstance().ShowWindow(HudType.WinGVG);
                if (GameProData.Inst().IsEnterGvGFight)
                {
                    ReceiveNotify.AddMessage(11);
                }
            }
            else if (ProxyQualifyingTeam.Instance.RoomData!=null || ProxyQualifyingTeam.Instance.GameData != null || ProxyQualifying.Instance.MsgGetTeamQualifyingData!=null)//跳入玩家退出游戏重新登入游戏流程
            {
                UIManager.GetInstance().ShowWindow(HudType.WinQulifyingRoot);
                OnUpdateQualifyingRoomState();
            }
            else if(!GameRunningData.Instance.RoomCheck)
            {
                GameRunningData.Instance.RoomCheck = true;
            }
            else
            {
                //普通模式，天梯娱乐之后执行
                UIManager.GetInstance().ShowWindow(HudType.winCreateRoom_v1);
            }
        }

        return true;
    }

    private IEnumerator CoOpenRaidWin()
    {
        yield return 0;
        if (WinCreateRoomRaid.isUseTeam)
        {
            UIManager.GetInstance().ShowWindow(HudType.WinRaidTeam);
        }
        else
        {
            UIManager.GetInstance().ShowWindow(HudType.winCreateRoomRaid);
        }
    }

    void OnShowTopBarType(HudType hudtype)
    {
        UITopBar topbar = UIManager.GetInstance().GetGameWindowScript<UITopBar>(HudType.Hud_TopBar);

        if (topbar != null)
        {
            UIBaseWindow windows = UIManager.GetInstance().GetGameWindow(hudtype);
            if (windows != null)
            {
                if (windows.windowData.windowType == UIWindowType.Nest)
                {
                    topbar.CurPanelNameLbl.text = windows.windowData.HudName;
                    topbar.CurPanelNameLbl.gameObject.SetActive(true);

                    UIManager.GetInstance().SetUITxuBG(windows.windowData.TxbgName);
                }
                else if (windows.windowData.windowType == UIWindowType.Fixed)
                {
                    topbar.CurPanelNameLbl.gameObject.SetActive(false);
                }

                if (hudtype != HudType.WinMainMenu)
                {
                    if (windows.windowData.windowType != UIWindowType.PopUp)
                    {
                        topbar.SetNestPanelDisplay(true);
                    }
                }
                else
                {
                    topbar.SetNestPanelDisplay(false);
                }
            }
        }
    }
    /// <summary>
    /// 加载资源找回
    /// </summary>
    void DefaultOpenRetrieve(bool showMainUI)
    {
        if (!UIManager.GetInstance().UIModelWidowRoot.GetComponent<UIModelManager>())
        {
            UIManager.GetInstance().UIModelWidowRoot.gameObject.AddComponent<UIModelManager>();
        }

        UIManager.GetInstance().ShowTextureBg();
        UIManager.GetInstance().AddPopUpInfo();

        var windows = UIManager.GetInstance().GetShownWindows();
        if (windows.Count > 1) //只显示非topbad
        {

            foreach (var pair in windows)
            {
                if (pair.Key == HudType.Hud_TopBar)
                {
                    continue;
                }

                if (pair.Value.windowData.windowType == UIWindowType.Nest)
                {
                    OnShowTopBarType(pair.Key);
                    return;
                }
            }
        }

        if (showMainUI)
        {
            UIManager.GetInstance().ShowWindow(HudType.WinMainMenu);
            UIModelManager.Instance.DefaultModel();
        }
    }
    void OnCloseHudType(HudType hudtype)
    {
        if (hudtype != HudType.Hud_TopBar)
        {
            if(hudtype == HudType.NewWinWarehouse || hudtype == HudType.NewWinShop)
            {
                GameProData.Inst().newGetItemList.Clear();
                if (WarehouseUtility.IsactivityOpen)
                {
                    WarehouseUtility.IsactivityOpen = false;

                    UIManager.GetInstance().ShowWindow(HudType.WinMainMenu);
                    UIManager.GetInstance().ShowWindow(HudType.Hud_TopBar);
                }
            }
            else if ((hudtype == HudType.winRecharge || hudtype == HudType.winMail || hudtype == HudType.winFriend ) && WinSELMELIN.isWinSELMELINOpenUI)
            {
                WinSELMELIN.isWinSELMELINOpenUI = false;

                UIManager.GetInstance().ShowWindow(HudType.WinMainMenu);
                UIManager.GetInstance().ShowWindow(HudType.Hud_TopBar);
            }
            else if ((hudtype == HudType.winRecharge || hudtype == HudType.winMail || hudtype == HudType.winFriend ) && WinSlotMachine.isWinSlotMachineOpenUI)
            {
                WinSlotMachine.isWinSlotMachineOpenUI = false;

                UIManager.GetInstance().ShowWindow(HudType.WinMainMenu);
                UIManager.GetInstance().ShowWindow(HudType.Hud_TopBar);
            }

            if(SuspensionInfoQueue.I == null)
            {
                return;
            }
            SuspensionInfoQueue.I.isPress = false;
        }
    }

    public void HandleActivityTipPop()
    {
        if (ProxyActivity.Instance.MsgActivityShow == null)
        {
            return;
        }

        if (GuideManager.Inst.IsGuideRuning())
        {
            return;
        }

        if (!GameRunningData.Instance.ActivityPicPop && !GTool.JudgeMemory())
        {
            UIManager.GetInstance().ShowWindow(HudType.WinActivityPicsPop);
            GameRunningData.Instance.ActivityPicPop = true;
        }
    }

    #region 团队限时 时间限时赛

    /// <summary>
    ///  团队限时赛 进入战斗
    /// </summary>
    void OnTeamQualifyingEnterFight()
    {
        UIManager.GetInstance().ShowWindow(HudType.WinTQualifyingMatchVSPanel);
        Invoke("TQualifyingEnterFight", 2.5f);
    }

    //准备时间进入战斗
    void TQualifyingEnterFight()
    {
        GameObject pg = GameObject.Find("__Lobby");
        if (pg != null)
        {
            ConnectMenu.mPhotonPlayerId = GameProData.Inst().player.me.playerID;
            pg.GetComponent<ConnectMenu>().Invoke_QualifyingBeginGame();
        }
        else Debug.LogError("没有找到 ：_Lobby");
    }

    #endregion

    #region 战遍全明星

    /// <summary>
    /// Qulifying 进入战斗
    /// </summary>
    void OnQualifyingEnterFight()
    {
        UIManager.GetInstance().ShowWindow(HudType.WinQualifyingMatchVSPanel);
        Invoke("QualifyingEnterFight", 2.5f);
    }

    /// <summary>
    /// 玩家是否离线
    /// </summary>
    void OnUpdateOfflineRemindEnterQualifyingGame()
    {
        ProxyQualifying.Instance.JudgeEscape(true);

    }

    /// <summary>
    /// 时间限时赛
    /// </summary>
    void OnUpdateQualifyingRoomState()
    {
        if (ProxyQualifying.Instance.MsgGetTeamQualifyingData == null)
        {
            return;
        }

        if (ProxyQualifying.Instance.MsgGetTeamQualifyingData.QualifyTeamState == 0)// 0背包时间匹配状态 1匹配中 2 匹配完成 3 距离开始匹配时间
        {
            //背包匹配状态,是创建队伍匹配状态，不在战遍全明星窗口显示
        }
        else if (ProxyQualifying.Instance.MsgGetTeamQualifyingData.QualifyTeamState == 1)
        {
            UIManager.GetInstance().ShowWindow(HudType.WinQualifyingMatchingPanel);

        }
        else if (ProxyQualifying.Instance.MsgGetTeamQualifyingData.QualifyTeamState == 2)
        {
            UIManager.GetInstance().ShowWindow(HudType.WinQualifyingMatchingPanel);

        }
        else if (ProxyQualifying.Instance.MsgGetTeamQualifyingData.QualifyTeamState == 3)
        {

        }
    }

    //准备时间进入战斗
    void QualifyingEnterFight()
    {
        MsgQualifyingEnterFight Data = ProxyQualifying.Instance.MsgQualifyingEnterFight;
        Modes modes = null;
        XmlMap map = null;

        foreach (var item in XmlsManager.Inst.modes.QualifyingList)
        {
            if (item.id == Data.ModeId)
            {
                modes = item;
                break;
            }
        }

        if (modes == null)
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.MAIN_LEFT_tip6));
            return;
        }
        
        map = XmlsManager.Inst.xmlMap.getDataById(Data.MapId.ToString());

        if (map == null)
        {
            UnityEngine.Debug.LogError(LanguageManager.GetText(LanguageKey.MAIN_LEFT_tip7));
            InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.MAIN_LEFT_tip7));
            return;
        }
        if (ProxyQualifying.Instance.MsgTeamMemberList == null || ProxyQualifying.Instance.MsgTeamMemberList.Count == 0 || ProxyQualifying.Instance.MsgGetTeamQualifyingData == null)
        {
            if (Combat.Data.JudgePlayer.Inst.mode != Combat.Enum.Judge.Judge)
            {
                UnityEngine.Debug.LogError(LanguageManager.GetText(LanguageKey.MAIN_LEFT_tip8));
                InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.MAIN_LEFT_tip8));
                return;
            }
        }

        bool got = false;
        int master = 0;
        if (Combat.Data.JudgePlayer.Inst.mode != Combat.Enum.Judge.Judge)
        {
            MsgAddMatchQualifyingData meData = ProxyQualifying.Instance.FindQualifyTeamMemberData(GameProData.Inst().player.me.playerID);
            if (meData != null)
            {
                master = meData.QualifyMemberData.Master;
                got = meData.QualifyMemberData.Master == 1 ? true : false;
            }
            else
            {
                UnityEngine.Debug.LogError(LanguageManager.GetText(LanguageKey.MAIN_LEFT_tip9));
                InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.MAIN_LEFT_tip9));
                return;
            }
        }

        GameObject pg = GameObject.Find("__Lobby");
        if (pg != null)
        {
            ConnectMenu.mPhotonPlayerId = GameProData.Inst().player.me.playerID;
            pg.GetComponent<ConnectMenu>().Invoke_QualifyingBeginJoinGame(Data.PhotonId,  /*最大人数*/modes.maxpeople * 2, map.ScenceName, Data.MapId.ToString(), master, modes.limitTime, modes.modeStr, GameProData.Inst().FightMatchMode, modes.id,0);
        }
        else Debug.LogError("没有找到 ：_Lobby");
    }
    #endregion

    #region 庆典赛
    public void HandleDuanTip()
    {
        if(UIManager.GetInstance().GetGameWindow(HudType.WinQualifying) == null)
        {
            return;
        }
        if (UIManager.GetInstance().GetGameWindow(HudType.WinQualifyingMatchVSPanel) != null)
        {
            return;
        }

        //升降段位
        int curLevel = 0;
        int curScore = ProxyQualifying.Instance.GetCurStageScore();
        Dan curdan = XmlsManager.Inst.dan.GetDataByScore(curScore);
        if (curdan != null)
        {
            curLevel = curdan.level;
        }

        //检测是否升段
        if (!PlayerPrefs.HasKey(GameProData.Inst().player.me.playerID.ToString() + "_" + Common.CurDuanKey))
        {
            ProxyQualifying.Instance.SetPlayerPrefsCurDuanKey();
            return;
        }
        int lastLevel = PlayerPrefs.GetInt(GameProData.Inst().player.me.playerID.ToString() + "_" + Common.CurDuanKey, curLevel);
        if (curLevel == 0 || lastLevel == curLevel) { return; }

        TipExpand.AddTipMsg(this, TipType.DuanLevelChange, new object[] { lastLevel, curLevel });
    }
    #endregion
}
