/*
 * Keeps the game's long-lived runtime state on one component that survives scene loads, reached
 * through the static Instance set in Awake. Awake resets the proxy, notify-point, load and message
 * singletons through InitProxyInfo. It also starts a fixed-update coroutine that ticks LoadHelper
 * and MsgSender, while Update ticks ProxyManager and times out the match-mode swap lock. OnEnable
 * subscribes to broadcast messages for kicks, gags, unbans, game over and room leaves, and
 * OnDisable releases the same set. Leaving a battle starts in exitGame, which notifies the server
 * according to the match mode, and ends in RealExitGame, either at once or when the server's leave
 * reply reaches JudgeLeft.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using AppStart;
using ICSharpCode.SharpZipLib.Zip;
using NewChat.part;
using UnityEngine;
using CSUI.Core;
using AssetLoader;
using Uobject = UnityEngine.Object;
using static NetMessage;
/// <summary>
/// 游戏的运行数据
/// </summary>
public class GameRunningData : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake; InitProxyInfo, RealExitGame and Logout go through this static rather than
    /// this, so they need Awake to have run first.
    /// </summary>
    public static GameRunningData Instance;
    /// <summary>
    /// NonSerialized keeps these public fields out of Unity's saved data, so each run starts from
    /// the field initializers.
    /// </summary>
    [System.NonSerialized]
    public bool isOpenEquipExpire;//是否打开战斗界面时弹出装备过期面板
    [System.NonSerialized]
    public string LastLandGameServerName = string.Empty;
    /// <summary>
    /// exitGame reads this: any value other than Finish makes it send a leave request and wait for
    /// the server's reply instead of exiting at once.
    /// </summary>
    [System.NonSerialized]
    public FightState fightState;
    [System.NonSerialized]
    public bool RoomCheck;//报名倒计时
    [System.NonSerialized]
    public float MissionSTime = 0f;
    [System.NonSerialized]
    public int RechargeTime = 0;
    [System.NonSerialized]
    public bool playerIsOpen30Panel = false;
    [System.NonSerialized]
    public int TwitchLock = 0;
    [System.NonSerialized]
    public int GooglePlay = 0;
    [System.NonSerialized]
    public int GashaponLock = 0;// 扭蛋
    [System.NonSerialized]
    public int ShareLock = 0;//分享
    [System.NonSerialized]
    public bool ReqJoinGame;
    [System.NonSerialized]
    public bool ActivityPicPop = false;
    [System.NonSerialized]
    public bool InitMainMenu = false;
    [System.NonSerialized]
    public int ChangeRoomItemId = 0; //22630电竞点击物品跳转
    /// <summary>
    /// Unlike the fields above, these public fields are serialized by Unity, so a value stored on
    /// the scene object can override the initializer; OnGetESportTime updates both.
    /// </summary>
    public bool needGetESNextTime = true;
    public float ESportlefttime = 0f;//电竞剩余时间
    public JudgeListener judgeListener = null;
    /// <summary>
    /// Set while the two-second countdown in Update is running for GameProData's LockSwapMatchMode;
    /// _calLockTiming holds the seconds elapsed.
    /// </summary>
    private bool _calLockSwapMatchModeTime = false;
    private float _calLockTiming = 0f;
    /// <summary>
    /// Created from the pool on the first qualifying click and reused for every later click.
    /// </summary>
    private FxPlay _clickEffect = null;
    /// <summary>
    /// Unity calls Awake before OnEnable, so Instance is already set when these handlers are
    /// registered; each registration here has a matching release in OnDisable.
    /// </summary>
    void OnEnable()
    {
        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)MsgID.ReceivePlayerLeftMirrorRoom).ToString(), OnCPlusPlusLeaveRoom);
        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)MsgID.ReceiveLeftMirrorTeamRoom).ToString(), OnCPlusPlusGvGLeaveRoom);
        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)MsgID.ReceiveLeftCrosssvrRoom).ToString(), OnCPlusPlusLeaveRoom);//跨服，现在有跨服巅峰赛，跨服单人匹配，跨服服务器武斗场，跨服团队匹配，跨服镜城,联盟domination,domination占领战的离开
        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)MsgID.ReceivePlayerKickData).ToString(), OnPlayerKick);
        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)MsgID.ReceivePlayerGagData).ToString(), OnPlayerGag);
        Broadcast.BroadcastMsg.Instance.AddListener(MSG_HUD.LEAVE_PHOTON_ROOM.ToString(), OnLeftPhotonRoom);
        Broadcast.BroadcastMsg.Instance.AddListener(MSG_HUD.GAME_OVER.ToString(), OnGameOver);
        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)MsgID.ReceivePlayerDeblocking).ToString(), OnPlayerDeblocking);
        #region Account_irregularities【监听】
        // A fresh JudgeListener is built on every enable, and OnDisable releases the one built
        // here.
        judgeListener = new JudgeListener();
        judgeListener.InitListener();
        #endregion
    }

    void OnDisable()
    {
        Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)MsgID.ReceivePlayerLeftMirrorRoom).ToString(), OnCPlusPlusLeaveRoom);
        Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)MsgID.ReceiveLeftCrosssvrRoom).ToString(), OnCPlusPlusLeaveRoom);
        Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)MsgID.ReceiveLeftMirrorTeamRoom).ToString(), OnCPlusPlusGvGLeaveRoom);
        Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)MsgID.ReceivePlayerKickData).ToString(), OnPlayerKick);
        Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)MsgID.ReceivePlayerGagData).ToString(), OnPlayerGag);

        Broadcast.BroadcastMsg.Instance.ReleaseListener(MSG_HUD.LEAVE_PHOTON_ROOM.ToString(), OnLeftPhotonRoom);
        Broadcast.BroadcastMsg.Instance.ReleaseListener(MSG_HUD.GAME_OVER.ToString(), OnGameOver);
        Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)MsgID.ReceivePlayerDeblocking).ToString(), OnPlayerDeblocking);
        #region Account_irregularities【停止监听】
        judgeListener.ReleaseListener();
        #endregion
    }

    void Awake()
    {
        // Set first because InitProxyInfo, called below, writes through Instance.
        Instance = this;
        if (Application.platform == RuntimePlatform.WindowsPlayer)
        {
            // Makes SharpZipLib decode zip entry names as UTF-8 on the Windows player; other
            // platforms keep the library default.
            ZipConstants.DefaultCodePage = Encoding.UTF8.CodePage;
        }

        // The object lives across scene loads, so the listeners from OnEnable and the While
        // coroutine keep running through scene changes.
        DontDestroyOnLoad(this.gameObject);



        InitProxyInfo();
        StartCoroutine(While());

        // Releases any previous guide manager's listeners and drops it; the property is read again
        // right after, and its getter is not shown here.
        if (GuideClientManager.Instance != null)
        {
            GuideClientManager.Instance.ReleaseListener();
            GuideClientManager.Instance = null;
        }
        GuideClientManager instance = GuideClientManager.Instance;

        // Makes sure the per-platform activityres and duanres folders exist under
        // persistentDataPath; CreateDirectory runs only when a folder is missing.
        if (!Directory.Exists(Application.persistentDataPath + "/" + PathTool.Platform + "activityres"))
        {
            DirectoryInfo dir = Directory.CreateDirectory(Application.persistentDataPath + "/" + PathTool.Platform + "activityres");
        }

        if (!Directory.Exists(Application.persistentDataPath + "/" + PathTool.Platform + "duanres"))
        {
            DirectoryInfo dir = Directory.CreateDirectory(Application.persistentDataPath + "/" + PathTool.Platform + "duanres");
        }
    }
    /// <summary>
    /// Resets the client singletons to a fresh state. Awake calls it, and so does Logout.
    /// ProxyManager is cleared and re-initialized. NotifityPointManager is ended before it is
    /// dropped, and its replacement is read back and initialized. LoadHelper and MsgSender are
    /// nulled so the next read of their Instance properties can produce new ones. GameProData's
    /// room and match fields go back to defaults: no selected room, empty player lists, GroupMode,
    /// not matching, swap lock off.
    /// </summary>
    public void InitProxyInfo()
    {
        ProxyManager.Instance.Clear();
        ProxyManager.Instance.InitProxys();
        NotifityPointManager.Instance.End();
        NotifityPointManager.Instance = null;
        LoadHelper.Instance = null;
        MsgSender.Instance = null;
        System.GC.Collect();
        NotifityPointManager instance = NotifityPointManager.Instance;
        instance.Init();
        // Reading LoadHelper.Instance after it was nulled builds a new LoadHelper, whose
        // constructor already registers its events; Clear releases them and InitEvent registers
        // them again.
        LoadHelper.Instance.Clear();
        LoadHelper.Instance.InitEvent();
        GameProData.Inst().curSelectRoom = null;
        GameProData.Inst().playerDataList.Clear();
        GameProData.Inst().playerDataListByJudge.Clear();
        GameProData.Inst().FightMatchMode = FightMatchMode.GroupMode;
        GameProData.Inst().LockSwapMatchMode = false;
        GameProData.Inst().changePlayerData = null;
        GameProData.Inst().IsMatching = false;

        MsgSender msgSender = MsgSender.Instance;
        System.GC.Collect();
        Instance.ReqJoinGame = false;
    }
    /// <summary>
    /// Runs for the component's whole life, once after every physics step. It ticks LoadHelper and
    /// MsgSender, skipping MsgSender while it is null. LoadHelper.Instance's getter creates an
    /// instance when empty.
    /// </summary>
    IEnumerator While()
    {

        while (true)
        {
            yield return new WaitForFixedUpdate();
            if (LoadHelper.Instance != null)
            {
                LoadHelper.Instance.Update();
            }
            if (MsgSender.Instance != null)
            {
                MsgSender.Instance.Update();
            }
        }
    }

    private void OnApplicationQuit()
    {
        // Releases LoadHelper's broadcast listeners when the application quits.
        LoadHelper.Instance.Over();
    }

    /// <summary>
    /// On left-button release in the MainMenu or LoginScence scene, plays the pooled click effect
    /// at the pointer. The screen position is mapped through the UI camera, and z is flattened to
    /// 0. The effect is re-parented to that camera on each click, and its scale, position and
    /// rotation are reset before Play.
    /// </summary>
    private void ClickEffectLogic()
    {
        if (Input.GetMouseButtonUp(0))
        {
            if (Application.loadedLevelName == "MainMenu"
            || Application.loadedLevelName == "LoginScence")
            {
                Vector3 pos = Input.mousePosition;
                Vector3 wpos = UIManager.GetInstance().UICamera.ScreenToWorldPoint(pos);
                wpos.z = 0;
                if (_clickEffect == null)
                {

                    _clickEffect = Pool.Inst.Instantiatego(Pool.PrefabType.EFFECT, "click",
                    wpos, Quaternion.identity).GetComponent<FxPlay>();
                }
                _clickEffect.transform.parent = UIManager.GetInstance().UICamera.transform;
                _clickEffect.transform.localScale = Vector3.one;
                _clickEffect.transform.position = wpos;
                _clickEffect.transform.rotation = Quaternion.identity;
                _clickEffect.Play();
            }
        }
    }

    void Update()
    {
        ProxyManager.Instance.Update();

        // Starts the countdown the first frame the lock is seen as set.
        if (GameProData.Inst().LockSwapMatchMode && !_calLockSwapMatchModeTime)
        {
            _calLockSwapMatchModeTime = true;
            _calLockTiming = 0;
        }

        if (_calLockSwapMatchModeTime && GameProData.Inst().LockSwapMatchMode)
        {
            _calLockTiming += Time.deltaTime;
            // Releases the lock once more than 2 seconds have accumulated. At about 60 frames per
            // second, with deltaTime near 0.0167, that takes roughly 121 frames.
            if (_calLockTiming > 2f)
            {
                _calLockSwapMatchModeTime = false;
                GameProData.Inst().LockSwapMatchMode = false;
                _calLockTiming = 0f;
            }
        }

        // If something else clears the lock early, the countdown stops; a later lock starts again
        // from 0.
        if (!GameProData.Inst().LockSwapMatchMode)
        {
            _calLockSwapMatchModeTime = false;
        }
    }

    /// <summary>
    /// Instantiates the hover-chat prefab under ChatParent, keeping its local transform (SetParent
    /// with false), and configures it with the chat type and visibility.
    /// </summary>
    public void ConfigHoverChat(GameObject ChatParent, GameObject HoverChatPrefabs, NewChat.part.ChatType Type, bool isShow)
    {
        GameObject _chatITable = (GameObject)Instantiate(HoverChatPrefabs) as GameObject;
        _chatITable.transform.SetParent(ChatParent.transform, false);
        HoverChat _HoverChat = _chatITable.GetComponent<HoverChat>();
        _HoverChat.Config(Type, isShow);
    }

    /// <summary>
    /// Resets GameProData's chatType to None before showing the new chat window. The target player
    /// id and initial tab are applied only if the window script can be found after ShowWindow.
    /// </summary>
    public void OpenChatWin(NewChat.part.ChatType vType, int vPlayerId = 0)
    {
        GameProData.Inst().chatType = NewChat.part.ChatType.None;
        UIManager.GetInstance().ShowWindow(HudType.WinNewChat, null);

        WinNewChat winNewChat = UIManager.GetInstance().GetGameWindowScript<WinNewChat>(HudType.WinNewChat);
        if (winNewChat != null)
        {
            winNewChat.chatInfoList.chatSingleManager.TargetId = vPlayerId;
            winNewChat.chatTabPart.OnInitTab(vType);
        }
    }

    /// <summary>
    /// Opens winAllChat through HudManager, then opens the requested sub-window with
    /// winAllChatManager's static vPlayerId.
    /// </summary>
    public void OpenChatWin(DatachatType.ChatMessageType vType)
    {
        HudManager.Instance.OpenHud(HudType.winAllChat, HudLoadType.Loader, true, false);
        winAllChatManager winAllChatCtrl = HudManager.Instance.GetHud(HudType.winAllChat).BaseWin as winAllChatManager;
        winAllChatCtrl.OpenSubWin(vType, winAllChatManager.vPlayerId);
    }

    public AsyncOperation LoadLevelAsync(int sceneIndex)
    {
        return Application.LoadLevelAsync(sceneIndex);
    }

    public AsyncOperation LoadLevelAsync(string sceneName)
    {
        //处理镜城服务器战返回判断
        if (sceneName == "BattleToMainMenu")
        {
            sceneName = "MainMenu";
        }
        if (sceneName == Application.loadedLevelName && sceneName == "MainMenu")
        {
            return null;
        }
        // Collects garbage before the async load begins; LoadLevel below collects after its
        // synchronous load instead.
        System.GC.Collect();
        return Application.LoadLevelAsync(sceneName);
    }

    public void LoadLevel(string sceneName)
    {
        Application.LoadLevel(sceneName);
        System.GC.Collect();
    }

    /// <summary>
    /// MonoBehavior只允许这样的方式下载
    /// </summary>
    public void StartDownloadResource(string addr, Callback<WWW> callback)
    {
        StartCoroutine(DownloadResource(addr, callback));
    }

    /// <summary>
    /// On an error, waits one more frame and never calls the callback. On success, the callback
    /// runs first, and then any asset bundle in the response is unloaded with false, which keeps
    /// objects already loaded from it. The callback must therefore take what it needs from www
    /// before it returns.
    /// </summary>
    public IEnumerator DownloadResource(string path, Callback<WWW> callback)
    {
        WWW www = new WWW(path);
        yield return www;

        bool success = true;

        if (!string.IsNullOrEmpty(www.error))
        {
            yield return null;
        }
        else
        {
            callback(www);

            if (www.assetBundle != null)
            {
                www.assetBundle.Unload(false);
            }
        }
        yield break;
    }
    /// <summary>
    /// 持久的加载
    /// </summary>
    public byte[] LoadPersisResource(string path)
    {
        // Returns null when reading fails for any reason, such as a missing file or denied access,
        // because every exception is swallowed.
        byte[] fileData = null;
        try
        {
            fileData = File.ReadAllBytes(path);
        }
        catch (Exception)
        {
        }
        return fileData;
    }
    /// <summary>
    /// 持久化的保存
    /// </summary>
    public void WritePersisResource(string path, byte[] bytes)
    {
        // Replaces any existing file at path; exceptions are not caught here and reach the caller.
        File.WriteAllBytes(path, bytes);
    }

    #region Account_irregularities【提示】
    /// <summary>
    /// 账号异常回调
    /// </summary>
    private void OnPlayerKick(MsgBase msg)
    {
        // Network teardown comes first: the message queue is cleared and both the Photon client
        // and PhotonNetwork are disconnected before the tip appears.
        NetMessageQ.Inst.Clear();
        PhotonTool.clinet.Close();
        PhotonNetwork.Disconnect();
        string tip = LanguageManager.GetText(LanguageKey.Account_irregularities_tip1);
        bool banType = false;
        MsgReceivePlayerKickData kickMsg = msg as MsgReceivePlayerKickData;
        // kickMsg.time is a duration in seconds. A ban longer than 730 whole days switches to the
        // second tip and sets banType. For example, 63,158,400 s (731 days) takes that branch.
        // Exactly 63,072,000 s (730 days) keeps the first tip, because Days must exceed 730 and
        // the second DateTime.Now read can only shorten the span.
        DateTime resumeTime = DateTime.Now.AddSeconds(kickMsg.time);
        TimeSpan banTime = resumeTime - DateTime.Now;
        if (banTime.Days > 730)
        {
            tip = LanguageManager.GetText(LanguageKey.Account_irregularities_tip2);
            banType = true;
        }

        // Called with 1 here; OnPlayerDeblocking calls the same method with 0.
        PhonePlatformEvent.PlatFormSetDeviceId(1);

        TipExpand.AddTipMsg(TipType.Warning, new object[] { tip, kickMsg.time, banType }, (obj) =>
        {
            // Runs when the warning tip's callback fires: clears the platform login flag and logs
            // out to the login scene.
            PhonePlatformEvent.LoginSuccess = false;
            AppStartManager.Inst.reconnect.LogoutToLoginScene();  //跳转到登录场景
        });
    }
    private void OnPlayerDeblocking(MsgBase msg)
    {
        Debug.LogError("OnPlayerDeblocking-------------------------");
        PhonePlatformEvent.PlatFormSetDeviceId(0);
    }
    private void OnPlayerGag(MsgBase msg)
    {

        MsgReceivePlayerGagData gagMsg = msg as MsgReceivePlayerGagData;
        // Stores the gag state in the static GameStaticData.playGag and shows a warning with the
        // gag time; the tip's callback does nothing.
        GameStaticData.playGag = gagMsg.isGag;
        TipExpand.AddTipMsg(TipType.Warning, new object[] { LanguageManager.GetText(LanguageKey.Account_irregularities_tip3), gagMsg.time, false }, (obj) =>
        {

        });

    }
    #endregion

    private void OnGetESportTime(MsgBase msg)
    {
        // A leftTime of zero or less leaves the previous ESportlefttime in place;
        // needGetESNextTime is set back to true in every case.
        needGetESNextTime = true;
        MsgESNextTime Mmsg = msg as MsgESNextTime;
        if (Mmsg.leftTime > 0)
            ESportlefttime = Mmsg.leftTime;
    }

    /// <summary>
    /// 收到C++的离开队伍返回（gvg）
    /// </summary>
    private void OnCPlusPlusGvGLeaveRoom(MsgBase msg)
    {
        // Same as OnCPlusPlusLeaveRoom, but it also queues notify message 16.
        _cPlusPlusLeaveRoomSuccess = true;
        JudgeLeft();
        ReceiveNotify.AddMessage(16);//也加进去 C++ 返回有时候会比c# 快
    }

    private void OnCPlusPlusLeaveRoom(MsgBase msg)
    {
        _cPlusPlusLeaveRoomSuccess = true;
        JudgeLeft();
    }

    private void OnLeftPhotonRoom()
    {
        // Records the Photon leave, but JudgeLeft checks only the C++ flag, so this call alone
        // never leads to an exit.
        _photonLeaveRoomSuccess = true;
        JudgeLeft();
    }

    public void OnGameOver()
    {
       
        PhotonNetwork.LeaveRoom();
        
    }

    /// <summary>
    /// The three flags link exitGame to its later completion. _clickExitGame holds exitGame's
    /// btnClick until the server's leave reply arrives, and RealExitGame clears all three, but only
    /// on its zhudong path.
    /// </summary>
    private bool _cPlusPlusLeaveRoomSuccess = false;
    private bool _photonLeaveRoomSuccess = false;

    private bool _clickExitGame = false;

    /// <summary>
    /// Completes a pending exit once the server's leave reply has set its flag, passing on whether
    /// the exit began from a button click.
    /// </summary>
    private void JudgeLeft()
    {
        if (_cPlusPlusLeaveRoomSuccess)
        {
            RealExitGame(_clickExitGame);
        }
    }

    /// <summary>
    /// Clears the battle helpers and dispatches fight event "58", then chooses where the main menu
    /// returns to: the room list if a room was selected, otherwise none. Guide and bot games exit
    /// at once. Match modes whose fight is not Finish only send a leave request and wait for the
    /// server reply. Photon leave, the EXITGAME broadcast and the platform leave run after every
    /// branch.
    /// </summary>
    public void exitGame(bool btnClick = true)
    {
        Debug.Log("exitGame////" + btnClick);
        _clickExitGame = btnClick;
        UavBehaviourHelper.Instance.Clear();
        UavManager.Instance.RemoveAll();
        LimitManager.Instace.Clear();
        Combat.Other.BufferTotalAddition.Instance.Clear();
        FightEventManager.Instance.DispatchEvent("58");

        if (GameProData.Inst().curSelectRoom == null)
        {
            GameStaticData.ReturnWinType = NormalReturnMainScenceOpenWin.ReturnWinType.WIN_NONE;
        }
        else
        {
            GameStaticData.ReturnWinType = NormalReturnMainScenceOpenWin.ReturnWinType.WIN_ROOMLIST;
        }

        if (GuideManager.Inst.guidePartManager.partGuideData != null
        || GuideManager.Inst.guideData != null
            || BOTManager.Instance != null) //成长手册没有跟新状态走该流程
        {
            // Reports the standalone result only when both ids are non-zero, then zeroes them so
            // the report goes out once.
            if (GameProData.Inst().CurStandaloneRoomid != 0 && GameProData.Inst().CurStandaloneModelId != 0)
            {
                GTool.SendGameResultDot(GameProData.Inst().CurStandaloneModelId, GameProData.Inst().CurStandaloneRoomid, false);
                GameProData.Inst().CurStandaloneRoomid = 0;
                GameProData.Inst().CurStandaloneModelId = 0;
            }


            Debug.Log("人机");
            RealExitGame();
        }
        else if (GameProData.Inst().FightMatchMode == FightMatchMode.QualifyingMode)
        {
            if (fightState != FightState.Finish)
            {
                // Leaving a qualifying team also creates a new one from the first qualifying
                // entry, provided the list is not empty.
                new NetSendLeaveQualifyingTeam(); // Send to server.
                if (XmlsManager.Inst.modes.QualifyingList.Count != 0)
                {
                    new NetSendCreateQualifyingTeam(XmlsManager.Inst.modes.QualifyingList[0].id);
                }
            }
            else
            {
                RealExitGame(_clickExitGame);
            }
        }
        else if (GameProData.Inst().FightMatchMode == FightMatchMode.TeamQualifyingMode)
        {
            if (fightState != FightState.Finish)
            {
                new NetSendQTeamLeaveRoom();
            }
            else
            {
                ProxyQualifyingTeam.Instance.GameData = null;
                RealExitGame(_clickExitGame);
            }

        }
        else if (GameProData.Inst().FightMatchMode != FightMatchMode.QualifyingMode)
        {
            if (fightState != FightState.Finish)
            {
                new NetSendLeaveRoom();
            }
            else
            {
                RealExitGame(_clickExitGame);
            }
        }

        PhotonNetwork.LeaveRoom();
        Broadcast.BroadcastMsg.Instance.Broadcast(GameSystemSet.EXITGAME.ToString());
        PhonePlatform.Inst.PlatformYYLeaveRoom("0");
    }

    /// <summary>
    /// Destroys the local player's Photon objects every time. Only when zhudong is true does it
    /// start the main-menu load, reset the leave flags and ReqJoinGame, and release cached and
    /// unused assets. A call with false leaves those flags as they were.
    /// </summary>
    public void RealExitGame(bool zhudong = true)
    {
        PhotonNetwork.DestroyPlayerObjects(PhotonNetwork.player);
        if (zhudong)
        {
            Instance.LoadLevelAsync("BattleToMainMenu");
            _cPlusPlusLeaveRoomSuccess = false;
            _photonLeaveRoomSuccess = false;
            Instance.ReqJoinGame = false;
            _clickExitGame = false;
            AssetCache.Inst.GotoBattle();
            AssetLoader.Asset.UnloadUnusedAssets();
            AssetLoader.Asset.GC();
        }
    }

    /// <summary>
    /// 注销客户端通用信息
    /// </summary>
    public void Logout()
    {
        // InitProxyInfo runs before the data stores are cleared, so the managers are rebuilt
        // before the equipment, item and game data go empty.
        GuideManager.Inst.Clear();
        Instance.InitProxyInfo();
        TipSystem.Inst.Clear();
        ServerEquipData.Inst().Clear();
        GameProData.Inst().Clear();
        ServerItemData.Inst().Clear();

    }
}
