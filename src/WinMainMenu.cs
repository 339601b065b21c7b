/*
 * Drives the main lobby window. Awake resets escape handling and the HUD, starts the background
 * music, announces the menu, reports the server to the phone platform on first login and sets the
 * reward button; Start then routes to e-sports, wait-room or other follow-up windows from data
 * left by the previous game. OnEnable and OnDisable add and release the same seven broadcast
 * listeners. Every frame Update retries the Photon master-server connection and refreshes the
 * reward countdown. PlayAnimation and PlayAnimCallback share _animForward and _paramCallback,
 * banning HUD opening until the window animation ends.
 */
using UnityEngine;
using System;
using Broadcast;
using System.Collections.Generic;
using CSUI.Core;

/**
 * 界面HUD : 游戏大厅
 **/
public class WinMainMenu : BaseWin
{
    /// <summary>
    /// Set in Awake, so it refers to the most recently awoken instance.
    /// </summary>
    public static WinMainMenu Instance;

    public GameObject Bac1;
    public GameObject Bac2;

    public TextureResourceLoad BacCustom;
    public TextureResourceLoad MainBg;
    public TextureResourceLoad WareHouseBg;
    public TextureResourceLoad MainHouseBg;
    public TextureResourceLoad RanageBg;



    /// <summary>
    /// Set by PlayAnimation and read by ShowSceneDiffBg and PlayAnimCallback; it stays false until
    /// the first PlayAnimation call.
    /// </summary>
    private bool _animForward;
    /// <summary>
    /// Caller's callback saved by PlayAnimation; PlayAnimCallback runs it after lifting the HUD
    /// ban, and it is not cleared afterwards.
    /// </summary>
    private Callback _paramCallback;

    private AudioSource BgMusic;

    public GameObject StartBg;//加载背景

    public GameObject FirstRechargeBtn;//首充福利奖励入口
    public GameObject GetGunBtn;//获得时间枪械奖励入口

    public UILabel RewardTimeLbl;//平台群活动奖励倒计时

    public UISprite TeamTypeSprite;

    /// <summary>
    /// Starts at 5 so the first Update with ReqJoinGame false reaches the threshold at once and
    /// calls ConnectMasterServer without waiting.
    /// </summary>
    private float _joinLobbyUpTiming = 5;
    private float _memoryValueTiming = 5;

    /// <summary>
    /// Remaining gun-reward seconds computed each Update; zero or less shows the finished text.
    /// </summary>
    private int _leftTime;

    //聊天条的(OnHover)父节点物体
    public GameObject ChatParent;
    //聊天条的(OnHover)具体预制
    public  GameObject HoverChatPrefabs;


    private void Awake()
    {
        Instance = this;

        PhoneEscapeHandle.Clear();

        GameRunningData.Instance.InitMainMenu = true;
        StartBg.SetActive(true);

        HudManager.Instance.ClearHud();
        // Called directly rather than through PlayAnimation: it lifts HudManager.BanOpenHud, and
        // since _paramCallback is null and _animForward false at this point it does nothing else.
        PlayAnimCallback();

        BgMusic = this.transform.GetComponent<AudioSource>();
        if (BgMusic != null)
        {
            // The clip is loaded by asset name from AssetCache and replaces any clip already set
            // on the component.
            BgMusic.clip = (AudioClip)AssetCache.Inst.LoadAsset(AssetType.AUDIO, "main_normal");
            BgMusic.Play();
        }

        Broadcast.BroadcastMsg.Instance.Broadcast(MSG_HUD.OPEN_MAIN_MENU_HUD.ToString());
        Broadcast.BroadcastMsg.Instance.Broadcast(PlayerMsg.LevelUp.ToString());

        // Firstlogin is reset only when a server list exists, so without one the platform report
        // is retried on the next Awake, while RefreshDiamondDouble runs on every Awake until the
        // flag is reset.
        if (PhonePlatformEvent.Firstlogin)
        {
            if (GameProData.Inst().ServerList != null)
            {
                // Both values reported come from the current server entry of the server list.
                int roleId = GameProData.Inst().ServerList.CurServer.id;
                string roleName = GameProData.Inst().ServerList.CurServer.GameServerName;
                PhonePlatformEvent.Firstlogin = false;
                PhonePlatformEvent.PlatformRoleInfo(roleId.ToString(), roleName);
            }

            ProxyPlayer.Instance.RefreshDiamondDouble(null);
        }

        ShowGetGunReward();

        if (ProxyQualifyingTeam.Instance.GameData != null)
        {
            // Invoke looks the method up by its name string, so TQualifyingEnterFight must keep
            // this exact name; the lobby join starts 2.5 seconds after Awake.
            Invoke("TQualifyingEnterFight", 2.5f);
        }

        GameProData.Inst().isFirstEnterGame = true;
        GuideManager.Inst.RunStepEnd();//打完最后1步TASK 新手引导
        // The fast-join button is hidden whenever this path exists; if the path is not found
        // FindChild returns null and the button stays as authored.
        Transform quickJoinObj = transform.FindChild("ScencePanel/Root/MiddlePanel/MainMenuLeftPanel/Root/RankButton/FastJoinButton");
        if (quickJoinObj != null)
        {
            quickJoinObj.gameObject.SetActive(false);
        }

        var judgeBtn = GTool.GetGameObjectInChildByPathSimple(gameObject, "ScencePanel/Root/MiddlePanel/FightBtnObject/FightModeSelect/JudgeBtn");
        if (judgeBtn != null)
        {
            // The judge button is shown only for a JudgeLock above zero.
            if (GameProData.Inst().player.me.JudgeLock <= 0)
            {
                judgeBtn.SetActive(false);
            }
            else
            {
                judgeBtn.SetActive(true);
            }
        }
    }

    void Start()
    {
        // HandleESMatch returns true only in the e-sports End state, in which case WinESports was
        // opened and the wait-room routing is skipped.
        if (!HandleESMatch())
        {
            // InitWaitRoom returns true when it routed to a follow-up window, and the model panel
            // is then initialised with showMode false.
            if (InitWaitRoom())
            {
                InitMainMenuModelPanel(false);
            }
            else
            {
                InitMainMenuModelPanel(true);
            }
        }

        // These two run whatever the routing above decided: a cached e-sports reward message is
        // resent and a pending automatic match is started.
        HandleESReward();
        HandleESAutoToMatch();

        //初始化(OnHover)聊天条
        GameRunningData.Instance.ConfigHoverChat(ChatParent, HoverChatPrefabs, NewChat.part.ChatType.Chat_ALL,true);
        // App start completion is signalled last, after all lobby routing has been requested.
        AppStart.AppStartManager.Inst.AppStartFinish();
    }

    private bool HandleESMatch()
    {
        // Returns true only for EESState.End; MatchSuccess and WaitForNext open the match window
        // but let Start continue its routing.
        bool ret = false;
        if (GameProData.Inst().DataManagerES.State == EESState.MatchSuccess)
        {
            WinESMatch.SetVisibleStatic(true);
            if (GameProData.Inst().DataManagerES.enableFight)
            {
                ReceiveNotify.AddMessage(44);
            }
        }
        else if (GameProData.Inst().DataManagerES.State == EESState.WaitForNext)
        {
            // In WaitForNext the room data is rebuilt holding only the local player before the
            // match window is shown.
            ESRoomData roomData = new ESRoomData();
            roomData.AddSelf();
            GameProData.Inst().DataManagerES.SetRoomData(roomData);
            WinESMatch.SetVisibleStatic(true);
        }
        else if(GameProData.Inst().DataManagerES.State == EESState.End)
        {
            ret = true;
            GameProData.Inst().DataManagerES.winStartType = EESMatchType.RT;
            UIManager.GetInstance().ShowWindow(HudType.WinESports);
        }
        return ret;
    }

    private bool HandleESAutoToMatch()
    {
        // needToMatch is a one-shot flag: the room data is cleared, the start-match request goes
        // out with curMatchId, and the flag is reset so the request is sent once per set.
        bool ret = false;
        if (GameProData.Inst().DataManagerES.needToMatch)
        {
            GameProData.Inst().DataManagerES.ClearRoomData();
            new NetSendESStartMatch(GameProData.Inst().DataManagerES.curMatchId);
            ret = true;
            GameProData.Inst().DataManagerES.needToMatch = false;
        }
        return ret;
    }

    private void HandleESReward()
    {
        if (GameProData.Inst().DataManagerES.msgGetRewardCache != null)
        {
            // The cached message is not cleared here, so each Start resends it while the cache
            // still holds it.
            GameProData.Inst().DataManagerES.msgGetRewardCache.Send();
        }
    }

    private void OnEnable()
    {
        // Each listener added here has a matching ReleaseListener in OnDisable with the same key
        // and type argument; FIRST_RECHARGE uses the bool overload in both places.
        BroadcastMsg.Instance.AddListener(WinQualifyingRoomMsg.UpdateQualifyingRoomState.ToString(), OnUpdateQualifyingRoomState);
        BroadcastMsg.Instance.AddListener(WinQualifyingRoomMsg.UpdateOfflineRemindEnterQualifyingGame.ToString(), OnUpdateOfflineRemindEnterQualifyingGame);
        BroadcastMsg.Instance.AddListener(WinQualifyingRoomMsg.QualifyingEnterFight.ToString(), OnQualifyingEnterFight);

        BroadcastMsg.Instance.AddListener<bool>(HUD_ACTIVITY.FIRST_RECHARGE.ToString(),ShowFirstRechargeBtn);
        BroadcastMsg.Instance.AddListener(HUD_ACTIVITY.HUD_ACTIVITY_REWARD_SHOW.ToString(), HandleActivityTipPop);
        BroadcastMsg.Instance.AddListener(PlayerMsg.GetRewardGunSuc.ToString(), HideGetRewardBtn);
        BroadcastMsg.Instance.AddListener(TQMsg.TQGoToBattle.ToString(), OnTeamQualifyingEnterFight);
    }

    private void OnDisable()
    {
        BroadcastMsg.Instance.ReleaseListener(WinQualifyingRoomMsg.UpdateQualifyingRoomState.ToString(), OnUpdateQualifyingRoomState);
        BroadcastMsg.Instance.ReleaseListener(WinQualifyingRoomMsg.UpdateOfflineRemindEnterQualifyingGame.ToString(), OnUpdateOfflineRemindEnterQualifyingGame);
        BroadcastMsg.Instance.ReleaseListener(WinQualifyingRoomMsg.QualifyingEnterFight.ToString(), OnQualifyingEnterFight);
        BroadcastMsg.Instance.ReleaseListener(HUD_ACTIVITY.HUD_ACTIVITY_REWARD_SHOW.ToString(), HandleActivityTipPop);
        BroadcastMsg.Instance.ReleaseListener<bool>(HUD_ACTIVITY.FIRST_RECHARGE.ToString(), ShowFirstRechargeBtn);
        BroadcastMsg.Instance.ReleaseListener(PlayerMsg.GetRewardGunSuc.ToString(), HideGetRewardBtn);
        BroadcastMsg.Instance.ReleaseListener(TQMsg.TQGoToBattle.ToString(), OnTeamQualifyingEnterFight);

        // With ReqJoinGame false, Update on any enabled main menu resumes the 5-second
        // master-server retries.
        GameRunningData.Instance.ReqJoinGame = false;

        PhoneEscapeHandle.Clear();
    }

    /// <summary>
    /// Listener for PlayerMsg.GetRewardGunSuc.
    /// </summary>
    private void HideGetRewardBtn()
    {
        GetGunBtn.SetActive(false);
    }

    public void Invoke_FirstRechargeBtn()
    {
        // Sends RECEIVE_GET_NEW_VIDEO with false before switching to the winActivityNew HUD by
        // name.
        Broadcast.BroadcastMsg.Instance.Broadcast<bool>(ReceiveMsg.RECEIVE_GET_NEW_VIDEO.ToString(), false);
        HudManager.Instance.GoTo("winActivityNew", null);
    }

    public void Invoke_ToJudge()
    {
        HudManager.Instance.OpenHud(HudType.WinJudgeSearch, HudLoadType.Loader);
    }
    /// <summary>
    /// 显示获取枪械的奖励
    /// </summary>
    public void ShowGetGunReward()
    {
        // The reward button is visible only when a GunReward exists and its hasRecord is not 1;
        // Awake calls this, and HideGetRewardBtn hides it later on GetRewardGunSuc.
        if (ProxyPlayer.Instance.GunReward != null)
        {
            if (ProxyPlayer.Instance.GunReward.hasRecord == 1)
            {
                GetGunBtn.SetActive(false);
            }
            else
            {
                GetGunBtn.SetActive(true);
            }
        }
        else
        {
            GetGunBtn.SetActive(false);
        }
    }
    /// <summary>
    /// 显示首充福利按钮
    /// </summary>
    /// <param name="hasRecord"></param>
    public void ShowFirstRechargeBtn(bool hasRecord)
    {
        // Listener for HUD_ACTIVITY.FIRST_RECHARGE; the broadcast's bool sets the button's active
        // state directly.
        if (hasRecord)
        {
            FirstRechargeBtn.SetActive(true);
        }
        else
        {
            FirstRechargeBtn.SetActive(false);
        }
    }

    private void InitMainMenuModelPanel(bool showMode)
    {
    }

    void Update()
    {
        // While no join is requested, ConnectMasterServer is tried every 5 seconds of frame time;
        // e.g. with 0.02-second frames the timer reaches 5 after 250 frames and is reset to 0.
        if (!GameRunningData.Instance.ReqJoinGame)
        {
            _joinLobbyUpTiming += Time.deltaTime;
            if (_joinLobbyUpTiming >= 5f)
            {
                ConnectMasterServer();
                _joinLobbyUpTiming = 0f;
            }
        }

        if (ProxyPlayer.Instance != null && ProxyPlayer.Instance.GunReward != null)
        {
            // Same calculation as WinGetGunNoticePanel: the stored LeftTime minus seconds elapsed
            // since GetTime on the realtimeSinceStartup clock, rounded to whole seconds.
            _leftTime = Mathf.RoundToInt(ProxyPlayer.Instance.GunReward.LeftTime - (Time.realtimeSinceStartup - ProxyPlayer.Instance.GunReward.GetTime));
            if (_leftTime <= 0)
            {
                RewardTimeLbl.text = LanguageManager.GetText(LanguageKey.MAIN_LEFT_tip4);
            }
            else
            {
                RewardTimeLbl.text = UITools.ParseDataToTimes(_leftTime);
            }
        }

        _memoryValueTiming += Time.deltaTime;
        if (_memoryValueTiming >= 5f)
        {
            _memoryValueTiming = 0f;
        }
    }

    private void ConnectMasterServer()
    {
        // Nothing happens when there is no networking peer or it is already on the master server;
        // otherwise the current connection is dropped before connecting to MasterServerAddress.
        if (PhotonNetwork.networkingPeer != null && PhotonNetwork.networkingPeer.Server != ServerConnection.MasterServer)
        {
            PhotonNetwork.networkingPeer.Disconnect();
            PhotonNetwork.networkingPeer.Connect(PhotonNetwork.networkingPeer.MasterServerAddress, ServerConnection.MasterServer);
        }
    }

    /// <summary>
    /// PlayAnimCallback is passed to the base animation in place of the caller's callback, which is
    /// stored and run from PlayAnimCallback after the HUD ban is lifted.
    /// </summary>
    public override void PlayAnimation(bool forward, Callback callBack = null)
    {
        //二级界面打开时，禁用所有Hud面板打开
        HudManager.Instance.BanOpenHud = true;

        _animForward = forward;
        _paramCallback = callBack;
        base.PlayAnimation(forward, PlayAnimCallback);

        // The background switch is not deferred to the animation's end, and for the backward case
        // it always uses the default Type1; other backgrounds need an explicit ShowSceneDiffBg
        // call.
        ShowSceneDiffBg();
    }

    /// <summary>
    /// 进入次级界面和返回主界面时调用的方法
    /// </summary>
    /// <param name="type">返回界面时使用的背景类型</param>
    public void ShowSceneDiffBg(HudReturnBgType type = HudReturnBgType.Type1, string customParam1 = "")
    {
        // Without MainBg nothing is switched and the method returns quietly.
        if (MainBg == null)
        {
            return;
        }

        // Forward fades MainBg to alpha 1 over one second and hides every other background,
        // including the custom texture.
        if (_animForward)
        {
            TweenAlpha.Begin(MainBg.gameObject, 1f, 1f);
            MainHouseBg.gameObject.SetActive(false);
            WareHouseBg.gameObject.SetActive(false);
            RanageBg.gameObject.SetActive(false);
            Bac2.SetActive(false);

            BacCustom.ResetTexture();

        }
        else
        {
            // Backward fades MainBg toward alpha 0 and activates one background per type: Type1
            // MainHouseBg, Type2 WareHouseBg plus Bac2, Type3 RanageBg, Custom MainHouseBg plus
            // the loaded custom texture; any other type value changes nothing.
            if (type == HudReturnBgType.Type1)
            {
                TweenAlpha.Begin(MainBg.gameObject, 1f, 0f, 0.1f);
                MainHouseBg.gameObject.SetActive(true);
                WareHouseBg.gameObject.SetActive(false);
                RanageBg.gameObject.SetActive(false);
                Bac2.SetActive(false);

                BacCustom.ResetTexture();

            }
            else if (type == HudReturnBgType.Type2)
            {
                TweenAlpha.Begin(MainBg.gameObject, 1f, 0f, 0.1f);
                MainHouseBg.gameObject.SetActive(false);
                WareHouseBg.gameObject.SetActive(true);
                RanageBg.gameObject.SetActive(false);
                Bac2.SetActive(true);

                BacCustom.ResetTexture();

            }
            else if (type == HudReturnBgType.Type3)
            {
                TweenAlpha.Begin(MainBg.gameObject, 1f, 0f, 0.1f);
                MainHouseBg.gameObject.SetActive(false);
                WareHouseBg.gameObject.SetActive(false);
                RanageBg.gameObject.SetActive(true);
                Bac2.SetActive(false);

                BacCustom.ResetTexture();
            }
            else if (type == HudReturnBgType.Custom)
            {
                TweenAlpha.Begin(MainBg.gameObject, 1f, 0f, 0.1f);
                MainHouseBg.gameObject.SetActive(true);
                WareHouseBg.gameObject.SetActive(false);
                RanageBg.gameObject.SetActive(false);
                Bac2.SetActive(false);

                // The custom texture is shown only when LoadResource succeeds; on failure
                // BacCustom is left as it was, without ResetTexture.
                if (BacCustom.LoadResource(customParam1, 0.1f))
                {
                    // Two-step fade: first to alpha 0.4 over 0.1 seconds, then from that tween's
                    // finish to 1 over 0.4 seconds.
                    TweenAlpha ta = TweenAlpha.Begin(BacCustom.gameObject, 0.1f, 0.4f, 0.0f);
                    // onFinished is replaced with a new list so handlers left on this tween
                    // component by an earlier call are dropped before SetOnFinished adds the new
                    // one.
                    ta.onFinished = new List<EventDelegate>();
                    ta.SetOnFinished(() =>
                    {
                        TweenAlpha.Begin(BacCustom.gameObject, 0.4f, 1f);
                    });
                    BacCustom.gameObject.SetActive(true);
                }

            }
        }
    }

    /// <summary>
    /// Lifts the HUD ban set in PlayAnimation, then runs the saved callback; models are activated
    /// only after a forward animation and when UIModelManager exists.
    /// </summary>
    private void PlayAnimCallback()
    {
        //HUD界面的动画播放完成后，开启HUD打开接口
        HudManager.Instance.BanOpenHud = false;

        if (_paramCallback != null)
        {
            _paramCallback();
        }

        if (_animForward && UIModelManager.Instance != null)
        {
            UIModelManager.Instance.SetModelActive(true);
        }
    }

    /// <summary>
    /// \初始化战斗等待界面 : 如果有选择的房间，就弹出战斗等待界面
    /// </summary>
    private bool InitWaitRoom()
    {
        // Returns true when a follow-up window was opened, false when the lobby stays plain or the
        // judge create-room HUD was opened; nothing is routed while the guide runs.
        if (GuideManager.Inst.IsGuideRuning())
        {
            return false;
        }

        //创建房间
        if (GameProData.Inst().player.me.ISJudge == 1)
        {
            // For ISJudge 1 the create-room HUD opens but false is still returned.
            HudManager.Instance.OpenHud(HudType.winCreateRoom_v1, HudLoadType.Loader);
            return false;
        }

        if (GameProData.Inst().curSelectRoom != null)
        {
            // With a selected room, AthS and Guide modes leave the lobby plain, although without a
            // room AthS opens the single-mission window below.
            if (GameProData.Inst().LastGameMode == "AthS")
            {
                return false;
            }
            if (GameProData.Inst().LastGameMode == "Guide")
            {
                return false;
            }

            if (GameProData.Inst().IsEnterGvGBattle)
            {
                // IsEnterGvGBattle is consumed here so the GvG wait room opens only once per flag
                // set.
                GameProData.Inst().IsEnterGvGBattle = false;
                UIManager.GetInstance().ShowWindow(HudType.winWaitRoomGvG, HudType.WinGVG);
                if (GameProData.Inst().IsEnterGvGFight)
                {
                    // When a GvG fight is flagged, open tips are closed without their callbacks
                    // before notification 11 is queued.
                    TipSystem.Inst.CloseAllTipWithoutCallback();
                    ReceiveNotify.AddMessage(11);
                }
                return true;
            }

            // For an ordinary selected room, isSendMsgByRoom is cleared before the wait room
            // opens.
            GameProData.Inst().isSendMsgByRoom = false;
            UIManager.GetInstance().ShowWindow(HudType.winWaitRoom_v1, HudType.winCreateRoom_v1);
        }
        else
        {
            // Runs for every no-room case before the mode checks.
            OnUpdateOfflineRemindEnterQualifyingGame();

            // These three modes reopen the single-mission window.
            if (GameProData.Inst().LastGameMode == "AthS" || GameProData.Inst().LastGameMode == "GkS" || GameProData.Inst().LastGameMode == "PersonS")
            {
                HudManager.Instance.OpenHud(HudType.WinSingleMission, HudLoadType.Loader);
            }
            else if (GameProData.Inst().LastGameMode == "Mpe")
            {
                Debug.Log(WinRaidTeam.mRaidTeamId);
                // WinCreateRoomRaid.isUseTeam chooses between the raid team window and the raid
                // create-room window.
                if (WinCreateRoomRaid.isUseTeam)
                {
                    UIManager.GetInstance().ShowWindow(HudType.WinRaidTeam);
                }
                else
                {
                    UIManager.GetInstance().ShowWindow(HudType.winCreateRoomRaid);
                }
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
            else if (ProxyQualifying.Instance.MsgGetTeamQualifyingData == null)
            {
                // RoomCheck makes the first pass without qualifying data return false with the
                // lobby plain; while it stays true, later passes open the create-room window.
                if (!GameRunningData.Instance.RoomCheck)
                {
                    GameRunningData.Instance.RoomCheck = true;
                    return false;
                }
                UIManager.GetInstance().ShowWindow(HudType.winCreateRoom_v1);
            }
            else
            {
                // With qualifying data present, the qualifying window opens and the matching panel
                // follows if the team state calls for it.
                UIManager.GetInstance().ShowWindow(HudType.WinQualifying);
                OnUpdateQualifyingRoomState();
            }
        }

        return true;
    }

    /// <summary>
    /// 响应匹配队伍状态改变的消息
    /// </summary>
    private void OnUpdateQualifyingRoomState()
    {
        // Matching and MatchSucess both show the matching panel; Waiting and EnterFight leave the
        // UI unchanged, and missing team data does nothing.
        if (ProxyQualifying.Instance.MsgGetTeamQualifyingData == null)
        {
            return;
        }

        if (ProxyQualifying.Instance.MsgGetTeamQualifyingData.QualifyTeamState == (int)QualifyingTeamState.QTeam_State_Waiting)
        {
        }
        else if (ProxyQualifying.Instance.MsgGetTeamQualifyingData.QualifyTeamState == (int)QualifyingTeamState.QTeam_State_Matching)
        {
            UIManager.GetInstance().ShowWindow(HudType.WinQualifyingMatchingPanel);
        }
        else if (ProxyQualifying.Instance.MsgGetTeamQualifyingData.QualifyTeamState == (int)QualifyingTeamState.QTeam_State_MatchSucess)
        {
            UIManager.GetInstance().ShowWindow(HudType.WinQualifyingMatchingPanel);
        }
        else if (ProxyQualifying.Instance.MsgGetTeamQualifyingData.QualifyTeamState == (int)QualifyingTeamState.QTeam_State_EnterFight)
        {
        }
    }

    /// <summary>
    /// 响应骚扰提示重新进入排位战队面板消息
    /// </summary>
    private void OnUpdateOfflineRemindEnterQualifyingGame()
    {
        // Delegates with true to ProxyQualifying.JudgeEscape; InitWaitRoom also calls this on
        // every start without a selected room.
        ProxyQualifying.Instance.JudgeEscape(true);
    }

    /// <summary>
    /// 回到排位战队面板
    /// </summary>
    /// <param name="obj"></param>
    private void GotoQualifyingGame(object obj)
    {
        // The obj argument is not read; the team id comes from the cached
        // MsgOfflineRemindEnterQualifyingGame.
        new NetSendOfflineRemindSelectEnter(ProxyQualifying.Instance.MsgOfflineRemindEnterQualifyingGame.QualifyingTeamId);
    }

    /// <summary>
    /// 确认离开排位战队
    /// </summary>
    /// <param name="obj"></param>
    private void ExitQualifyingGame(object obj)
    {
        // Sends the leave-team request; obj is not read.
        new NetSendLeaveQualifyingTeam();
    }

    /// <summary>
    /// 排位战队进入战斗
    /// </summary>
    private void OnQualifyingEnterFight()
    {
        // The VS panel opens first and QualifyingEnterFight runs 2.5 seconds later through a
        // name-based Invoke, so the method name must stay unchanged.
        UIManager.GetInstance().ShowWindow(HudType.WinQualifyingMatchVSPanel);
        Invoke("QualifyingEnterFight", 2.5f);
    }

    private void OnTeamQualifyingEnterFight()
    {
        // Team variant: the team VS panel opens and TQualifyingEnterFight runs 2.5 seconds later
        // by name.
        UIManager.GetInstance().ShowWindow(HudType.WinTQualifyingMatchVSPanel);
        Invoke("TQualifyingEnterFight", 2.5f);
    }

    private void QualifyingEnterFight()
    {
        MsgQualifyingEnterFight msgQualifyingEnterFight = ProxyQualifying.Instance.MsgQualifyingEnterFight;
        Modes currentQualifyingModeItem = null;
        XmlMap currentQualifyingMapItem = null;
        // Linear search for the first qualifying mode whose id matches ModeId; the map is then
        // looked up by MapId as a string key.
        foreach (Modes modeItem in XmlsManager.Inst.modes.QualifyingList)
        {
            if (modeItem.id == msgQualifyingEnterFight.ModeId)
            {
                currentQualifyingModeItem = modeItem;
                break;
            }
        }
        // Each failed check queues a localized tip and returns before the lobby join, so no
        // partial join starts.
        if (currentQualifyingModeItem == null)
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.MAIN_LEFT_tip6));
            return;
        }
        currentQualifyingMapItem = XmlsManager.Inst.xmlMap.getDataById(msgQualifyingEnterFight.MapId.ToString());
        if (currentQualifyingMapItem == null)
        {
            Debug.LogError(LanguageManager.GetText(LanguageKey.MAIN_LEFT_tip7));
            InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.MAIN_LEFT_tip7));
            return;
        }
        // A missing member list, an empty list or missing team data aborts only outside judge
        // mode; a judge proceeds without team data.
        if (ProxyQualifying.Instance.MsgTeamMemberList == null || ProxyQualifying.Instance.MsgTeamMemberList.Count == 0 || ProxyQualifying.Instance.MsgGetTeamQualifyingData == null)
        {
            if (Combat.Data.JudgePlayer.Inst.mode != Combat.Enum.Judge.Judge)
            {
                Debug.LogError(LanguageManager.GetText(LanguageKey.MAIN_LEFT_tip8));
                InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.MAIN_LEFT_tip8));
                return;
            }
            
        }

        bool isMaster = false;
        int uLv = 0;
        // Judges skip the member lookup and join with uLv 0; other players need their own member
        // entry, whose Master value is passed as uLv, e.g. Master 1 gives uLv 1.
        if (Combat.Data.JudgePlayer.Inst.mode != Combat.Enum.Judge.Judge)
        {
            MsgAddMatchQualifyingData addMatchQualifyingData = ProxyQualifying.Instance.FindQualifyTeamMemberData(GameProData.Inst().player.me.playerID);
            if (addMatchQualifyingData != null)
            {
                uLv = addMatchQualifyingData.QualifyMemberData.Master;
                isMaster = addMatchQualifyingData.QualifyMemberData.Master == 1 ? true : false;
            }
            else
            {
                Debug.LogError(LanguageManager.GetText(LanguageKey.MAIN_LEFT_tip9));
                InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.MAIN_LEFT_tip9));
                return;
            }
        }
        

        // The lobby object is found by its exact name __Lobby; without it an error is logged and
        // no join starts.
        GameObject lobbyObj = GameObject.Find("__Lobby");
        if (lobbyObj != null)
        {
            ConnectMenu.mPhotonPlayerId = GameProData.Inst().player.me.playerID;
            // The player count passed is twice the mode's maxpeople, e.g. maxpeople 5 gives 10.
            lobbyObj.GetComponent<ConnectMenu>().Invoke_QualifyingBeginJoinGame(msgQualifyingEnterFight.PhotonId, currentQualifyingModeItem.maxpeople * 2, currentQualifyingMapItem.ScenceName, msgQualifyingEnterFight.MapId.ToString(), uLv, currentQualifyingModeItem.limitTime, currentQualifyingModeItem.modeStr, GameProData.Inst().FightMatchMode, currentQualifyingModeItem.id, 0);
        }
        else
        {
            Debug.LogError("没有找到 ： _Lobby");
        }
    }

    private void TQualifyingEnterFight()
    {
        // Unlike QualifyingEnterFight, no mode, map or team data is checked; it needs only the
        // __Lobby object and is reached from Awake and OnTeamQualifyingEnterFight.
        GameObject lobbyObj = GameObject.Find("__Lobby");
        if (lobbyObj != null)
        {
            ConnectMenu.mPhotonPlayerId = GameProData.Inst().player.me.playerID;
            lobbyObj.GetComponent<ConnectMenu>().Invoke_QualifyingBeginGame();
        }
        else
        {
            Debug.LogError("没有找到 ： _Lobby");
        }
    }

    public void HandleDuanTip()
    {
        // The rank tip is checked only while the qualifying window is open and the VS panel is
        // not.
        if (UIManager.GetInstance().GetGameWindow(HudType.WinQualifying) == null)
        {
            return;
        }

        if (UIManager.GetInstance().GetGameWindow(HudType.WinQualifyingMatchVSPanel) != null)
        {
            return;
        }

        int curLevel = 0;
        int score = ProxyQualifying.Instance.GetCurStageScore();
        
        // The score maps to a Dan level; with no matching Dan curLevel stays 0 and no tip is
        // shown.
        Dan dan = XmlsManager.Inst.dan.GetDataByScore(score);
        if (dan != null)
        {
            curLevel = dan.level;
        }

        // The stored level is keyed per player, e.g. player 1001 uses 1001_ followed by
        // Common.CurDuanKey; with no key yet, one is written and this first check shows no tip.
        if (!PlayerPrefs.HasKey(GameProData.Inst().player.me.playerID.ToString() + "_" + Common.CurDuanKey))
        {
            ProxyQualifying.Instance.SetPlayerPrefsCurDuanKey();
            return;
        }

        int level = PlayerPrefs.GetInt(GameProData.Inst().player.me.playerID.ToString() + "_" + Common.CurDuanKey, curLevel);
        // A tip appears only when the stored level differs from a nonzero current level, e.g.
        // stored 3 and current 4 gives a tip with old 3 and new 4; this method writes nothing when
        // the key exists.
        if (curLevel == 0 || level == curLevel)
        {
            return;
        }

        TipExpand.AddTipMsg(this, TipType.DuanLevelChange, new object[] { level, curLevel }, null);
    }

    public void HandleTQDuanTip()
    {
        // Team variant of HandleDuanTip: windows are checked through HudManager, the score comes
        // from the team data and the key inserts _TQ_ between player id and CurDuanKey.
        if (HudManager.Instance.GetHud(HudType.WinQualifying) == null)
        {
            return;
        }

        if (HudManager.Instance.GetHud(HudType.WinQualifyingMatchVSPanel) != null)
        {
            return;
        }

        int curLevel = 0;
        int score = ProxyQualifyingTeam.Instance.TeamData.QualifyingScore;

        Dan dan = XmlsManager.Inst.dan.GetDataByScore(score);
        if (dan != null)
        {
            curLevel = dan.level;
        }

        if (!PlayerPrefs.HasKey(GameProData.Inst().player.me.playerID.ToString() + "_TQ_" + Common.CurDuanKey))
        {
            // With no _TQ_ key yet, ProxyQualifying.SetPlayerPrefsCurDuanKey is called and no tip
            // appears.
            ProxyQualifying.Instance.SetPlayerPrefsCurDuanKey();
            return;
        }

        // Same comparison as HandleDuanTip: a tip with old and new level only for a nonzero
        // current level that differs from the stored one.
        int level = PlayerPrefs.GetInt(GameProData.Inst().player.me.playerID.ToString() + "_TQ_" + Common.CurDuanKey, curLevel);
        if (curLevel == 0 || level == curLevel)
        {
            return;
        }

        TipExpand.AddTipMsg(this, TipType.DuanLevelChange, new object[] { level, curLevel }, null);
    }

    public void HandleActivityTipPop()
    {
        // Listener for HUD_ACTIVITY_REWARD_SHOW: the picture popup needs activity data, no running
        // guide, the ActivityPicPop flag still false and GTool.JudgeMemory returning false.
        if (ProxyActivity.Instance.MsgActivityShow == null)
        {
            return;
        }

        if (GuideManager.Inst.IsGuideRuning())
        {
            return;
        }

        if (!GameRunningData.Instance.ActivityPicPop && !GTool.JudgeMemory())//判断内存大小
        {
            HudManager.Instance.OpenHud(HudType.WinActivityPicsPop, HudLoadType.Loader);
            // The flag lives on GameRunningData, so the popup opens once for as long as the flag
            // stays set, across lobby instances.
            GameRunningData.Instance.ActivityPicPop = true;
        }
    }

    public void HandleVipLevelUp()
    {
        // The VIP level-up HUD is not opened while the guide runs.
        if (GuideManager.Inst.IsGuideRuning())
        {
            return;
        }

        HudManager.Instance.OpenHud(HudType.WinVipLevelUp, HudLoadType.Loader);
    }
}
