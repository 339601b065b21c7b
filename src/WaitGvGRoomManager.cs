/*
 * Window for the guild war waiting room. Init hides the homeowner-only buttons and wires the
 * button handlers, notify callbacks and broadcast listeners. It then reads the shared team info
 * and calls UpdateData. UpdateData finds the local player in the member list and stores it in
 * _ownPlayerData and the static isHomeowners. It redraws the member panels, mode label,
 * international toggle, map info and start button. Player actions only send network requests; the
 * room is redrawn when notify 71 arrives and OnUpdateRoomInfo reloads the team info. OnDestroy
 * releases the listeners and clears room chat, and BeforeDestroyWindow leaves the room when
 * TeamState is 0.
 */
using UnityEngine;
using System.Collections.Generic;
using static Property;
using NewChat.part;
using CSUI.Core;

public class WaitGvGRoomManager : UIBaseWindow
{
    /// <summary>
    /// Static copy of the local player's homeowner flag, refreshed by UpdateData. A value of 0
    /// blocks the homeowner-only actions below.
    /// </summary>
    public static int isHomeowners = 0;


    public GameObject btnSetBalance;
    public UIToggle toggleSetBalance;
    public GameObject btnKickOut;
    public GameObject btnChangeTroops;
    public UIToggle BtnInternation;
    public UILabel ModeLbl;

    public GvGRoomMapInfoPanel RoomMapInfoPanel;
    public List<GvGRoomTeamMemberPanel> RoomTeamMemberPanels;
    public WinGvGChatPanel winPlayerPanel;
    public RoomSettingPanel winSettingGame;
    public WinInvitenGvGPanel winInviteFriendPanel;
    public GvGRoomStartBtnPanel RoomStartBtnPanel;


    public GameObject ChatParent;
    public GameObject HoverChatPrefabs;


    public PlayerData OwnPlayerData { get { return _ownPlayerData; } }

    public override void InitWindowOnAwake()
    {
        // windowID and the HUD name are set before the core data and the base awake run.
        windowID = HudType.winWaitRoomGvG;
        windowData.HudName = LanguageManager.GetText("WINGVG_HUD_NAME");
        InitWindowCoreData();
        base.InitWindowOnAwake();
    }

    protected override void InitWindowCoreData()
    {
        base.InitWindowCoreData();

        // The previous window is set to WinGVG.
        preWindowID = HudType.WinGVG;

        windowData.windowType = UIWindowType.Normal;
        windowData.showMode = UIWindowShowMode.HideOther;
        windowData.colliderMode = UIWindowColliderMode.TextureBg;

        Init();
    }

    public override void ShowWindow()
    {
        base.ShowWindow();


        // UIModelManager may have no instance, so the call is guarded.
        if (UIModelManager.Instance != null)
        {
            UIModelManager.Instance.SetModelActive(false);
        }
    }

    void Init()
    {
        btnKickOut.SetActive(false);
        btnSetBalance.SetActive(false);
        btnChangeTroops.SetActive(false);

        // The international button is shown only when the international setting equals 1.
        if (GameProData.Inst().gvgInternationOnOff == 1)
        {//开
            BtnInternation.gameObject.SetActive(true);
        }
        else
        {//关
            BtnInternation.gameObject.SetActive(false);
        }

        // Assigning onClick replaces any handler that was there before.
        UIEventListener.Get(btnKickOut.gameObject).onClick = Invoke_Kick;
        UIEventListener.Get(BtnInternation.gameObject).onClick = Invoke_BtnInternation;
        ReceiveNotify.Add(71, new Callback(OnUpdateRoomInfo));
        ReceiveNotify.Add(7008, new Callback(OnChangeFightMatchModeSuccess));

        Broadcast.BroadcastMsg.Instance.AddListener<int>(WIN_ROOM_DATA.ROOM_CHANGE_MEMBER_DATA.ToString(), OnChangeMemberData);
        Broadcast.BroadcastMsg.Instance.AddListener<int>(WIN_ROOM_DATA.ROOM_ADD_MEMBER_DATA.ToString(), OnAddMemberData);
        Broadcast.BroadcastMsg.Instance.AddListener<int>(WIN_ROOM_DATA.ROOM_DELETE_MEMBER_DATA.ToString(), OnDeleteMemberData);
        Broadcast.BroadcastMsg.Instance.AddListener(WIN_ROOM_DATA.CLEAR_ROOM.ToString(), OnClearRoom);

        winInviteFriendPanel.Init(Invoke_InviteFriend);

        RoomStartBtnPanel.Init(this);
        // mTeamInfo must be set before UpdateData, which reads its Listdata. InternationalState
        // keeps a static copy of the same flag.
        mTeamInfo = GameProData.Inst().mGvGTeamInfo;
        InternationalState = mTeamInfo.InternationalState;
        // The panels get their owner before UpdateData calls their UpdateUI.
        foreach (var item in RoomTeamMemberPanels)
        {
            item.Init(this);
        }

        UpdateData();

        GameProData.Inst().isInRoom = true;

        GameRunningData.Instance.ConfigHoverChat(ChatParent, HoverChatPrefabs, ChatType.Chat_ALL, false);

        if (GameProData.Inst().isRunGuidePartByFightCount == 0)
        {
            GuideManager.Inst.guidePartManager.OnMultiFightGuide();
        }
    }

    public static int InternationalState = 0;

    void OnDestroy()
    {
        ReceiveNotify.Release((ushort)71, new Callback(OnUpdateRoomInfo));
        ReceiveNotify.Release((ushort)7008, new Callback(OnChangeFightMatchModeSuccess));

        Broadcast.BroadcastMsg.Instance.ReleaseListener<int>(WIN_ROOM_DATA.ROOM_CHANGE_MEMBER_DATA.ToString(), OnChangeMemberData);
        Broadcast.BroadcastMsg.Instance.ReleaseListener<int>(WIN_ROOM_DATA.ROOM_ADD_MEMBER_DATA.ToString(), OnAddMemberData);
        Broadcast.BroadcastMsg.Instance.ReleaseListener<int>(WIN_ROOM_DATA.ROOM_DELETE_MEMBER_DATA.ToString(), OnDeleteMemberData);
        Broadcast.BroadcastMsg.Instance.ReleaseListener(WIN_ROOM_DATA.CLEAR_ROOM.ToString(), OnClearRoom);
        // Closing the room window empties the room chat list and clears the isInRoom flag set in
        // Init.
        GameProData.Inst().chatManager.ChatList[ChatType.Chat_Room].Clear();
        GameProData.Inst().isInRoom = false;
    }

    /// <summary>
    /// Set while the window is closing, so OnClearRoom does not also call ReturnWindow.
    /// </summary>
    bool isBeforeDestroyWindow = false;
    protected override void BeforeDestroyWindow()
    {
        base.BeforeDestroyWindow();


        // The Photon room and the team are left only when TeamState is 0.
        if (mTeamInfo != null && mTeamInfo.TeamState == 0)
        {
            isBeforeDestroyWindow = true;
            PhotonNetwork.LeaveRoom();
            new NetSendGVGLeaveTeam();
        }
    }

    void Update()
    {
        // On mouse release, a visible kick button is hidden first. If isShowKick was raised since
        // the last release, the button is then shown, so a click elsewhere hides it.
        if (Input.GetMouseButtonUp(0))
        {
            if (btnKickOut.activeSelf)
            {
                btnKickOut.SetActive(false);
            }

            if (isShowKick)
            {
                isShowKick = false;
                btnKickOut.SetActive(true);
            }
        }
    }

    public void Invoke_StartGameBtn()
    {
        StartGameBtn();
    }

    public void Invoke_BtnInternation(GameObject go)
    {
        if (_ownPlayerData.isHomeowners == 0)
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText("WINGVG_TIPS_3"));
            return;
        }

        // The opposite of the current state is requested. The toggle itself changes only when the
        // server update reaches UpdateInternationState.
        if (mTeamInfo.InternationalState == 0)
        {
            new NetSendGVGSetInternation(1);
        }
        else
        {
            new NetSendGVGSetInternation(0);
        }
    }

    /// <summary>
    /// Returns true only when matching has started. When auto is true, the not-ready tip is not
    /// shown.
    /// </summary>
    public bool StartGameBtn(bool auto = false)
    {
        if (_ownPlayerData.isHomeowners == 0)
        {
            return false;
        }
        // A team of one skips the ready check, so a lone homeowner can start.
        if (mTeamInfo.Listdata.Count > 1 && !IsAllReady())
        {
            if (auto == false)
            {
                InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINCREATEROOM_UN_READY));
            }
            return false;
        }
        GameProData.Inst().FightMatchMode = FightMatchMode.GvGMode;
        //进入WinMatch，然后点击开始游戏，开始匹配
        WinMatch.Instance.StartMatch(false);
        return true;
    }

    /// <summary>
    /// The homeowner is skipped, and any other member whose state is not 1 makes the result false.
    /// Example: a homeowner with two members in state 1 gives true. A lone homeowner gives false.
    /// </summary>
    bool IsAllReady()
    {
        bool ret = true;
        foreach (PlayerData data in mTeamInfo.Listdata)
        {
            if (data.isHomeowners == 1)
            {
                continue;
            }

            if (data.state != 1)
            {
                //只要有一个没有准备就返回Flase
                ret = false;
                break;
            }
        }

        if (mTeamInfo.Listdata.Count == 1 && mTeamInfo.Listdata[0].isHomeowners == 1)
        {
            ret = false;
        }

        return ret;
    }

    public void Invoke_ReadyBtn()
    {
        Ready();
    }

    /// <summary>
    /// State 0 sends a ready request with 1. State 1 sends 0, unless auto is true, in which case it
    /// returns false and sends nothing. Any other state sends nothing and returns true.
    /// </summary>
    public bool Ready(bool auto = false)
    {
        if (_ownPlayerData.state == 0)
        {
            new NetSendGVGReadyTeam(1);
        }
        else if (_ownPlayerData.state == 1)
        {
            if (auto)
            {
                return false;
            }
            new NetSendGVGReadyTeam(0);
        }
        return true;

    }

    public void Invoke_SettingGame()
    {
    }

    public void Invoke_SetBalance()
    {
        if (_ownPlayerData.isHomeowners == 0)
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText("WINGVG_TIPS_3"));
            return;
        }

        // A toggle that is on requests state 0, and one that is off requests state 1.
        byte state = toggleSetBalance.value ? (byte)0 : (byte)1;

        new NetSendSetBalance(state); 
    }

    public void Invoke_OpenInviteFriendPanel()
    {
        if (_ownPlayerData.isHomeowners == 0)
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText("WINGVG_TIPS_3"));
            return;
        }

        winInviteFriendPanel.OpenView();
    }

    public void Invoke_SwapTroops()
    {
        // Troops 1 requests 2; any other value requests 1.
        new NetSendChangeTroops(_ownPlayerData.troops == 1 ? (byte)2 : (byte)1);
    }

    /// <summary>
    /// An empty list sends nothing; otherwise one invite request goes out for each friend.
    /// </summary>
    public void Invoke_InviteFriend(List<FriendData> list)
    {
        if (list.Count == 0)
        {
            return;
        }

        for (int i = 0; i < list.Count; i++)
        {
            new NetSendGVGInvitePlayer(list[i].friendId);
        }
    }

    bool _banChangeMode = false;
    public void Invoke_ChangeMatchMode()
    {
    }

    public MsgGVGTeamInfo mTeamInfo;
    public bool isShowKick;
    GvGPlayerItem _curSelectItem;
    public GvGPlayerItem CurSelectItem
    {
        get
        {
            return _curSelectItem;
        }
        set
        {
            _curSelectItem = value;
        }
    }

    public void Invoke_Kick(GameObject btn)
    {
        if (_ownPlayerData.isHomeowners == 0)
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText("WINGVG_TIPS_3"));
            return;
        }

        GvGPlayerItem item = null;

        foreach (var teamPanel in RoomTeamMemberPanels)
        {
            // Looks for a player item whose toggle is on; its player id is then sent in the kick
            // request.
            foreach (var playerItem in teamPanel.Items.Values)
            {
                if (playerItem.Toggle.value)
                {
                    item = playerItem;
                    break;
                }
            }
        }

        if (item != null)
        {
            new NetSendGVGKickTeam(item.Data.id);
        }
    }

    /// <summary>
    /// _oldOwnPlayerData holds the local player's data from the previous UpdateData, so a change of
    /// homeowner can be detected.
    /// </summary>
    PlayerData _oldOwnPlayerData;
    PlayerData _ownPlayerData;
    void UpdateData()
    {
        bool changeAuto = false;
        foreach (PlayerData data in mTeamInfo.Listdata)
        {
            if (data.id == GameProData.Inst().player.me.playerID)
            {
                // Auto start is triggered the first time the local player is found, or when its
                // homeowner flag differs from the last call, for example when ownership passes to
                // this player.
                if (_oldOwnPlayerData == null)
                {
                    changeAuto = true;
                }
                else
                {
                    if (_oldOwnPlayerData.isHomeowners != data.isHomeowners)
                    {
                        changeAuto = true;
                    }
                    else
                    {
                        changeAuto = false;
                    }
                }

                _ownPlayerData = data;
                isHomeowners = _ownPlayerData.isHomeowners;
                break;
            }
        }

        if (changeAuto)
        {
            RoomStartBtnPanel.TriggerAuto();
        }

        // Nothing below runs until the local player has been found in some call.
        if (_ownPlayerData == null)
        {
            return;
        }

        foreach (var item in RoomTeamMemberPanels)
        {
            item.UpdateUI(mTeamInfo.Listdata);
        }

        // 更新匹配模式
        UpdateFightMatchMode();
        UpdateInternationState();

        if (mTeamInfo != null)
        {
            this.RoomMapInfoPanel.UpdateData(
                mTeamInfo.TeamId, mTeamInfo.ModeId,
                mTeamInfo.MapId, mTeamInfo.Listdata.Count,
                mTeamInfo.MaxPerson);
        }

        RoomStartBtnPanel.UpdateStartBtnDisplay();

        Select();

        // Stored for the homeowner comparison in the next call.
        _oldOwnPlayerData = _ownPlayerData;
    }

    void UpdateChangeTroopsBtn()
    {
        if (GameProData.Inst().FightMatchMode == (FightMatchMode.GroupMode))
        {
            btnChangeTroops.gameObject.SetActive(false);
            btnSetBalance.gameObject.SetActive(false);
        }
        else if (GameProData.Inst().FightMatchMode == (FightMatchMode.GvGMode))
        {
            btnSetBalance.gameObject.SetActive(true);
            if (GameProData.Inst().curSelectRoom.isBalance == 1)
            {
                btnChangeTroops.gameObject.SetActive(true);
            }
            else
            {
                btnChangeTroops.gameObject.SetActive(false);
            }
        }
        if (GameProData.Inst().curSelectRoom.gameModeId == 211)
        {
            GameProData.Inst().FightMatchMode = FightMatchMode.BattleMode;
            btnSetBalance.gameObject.SetActive(false);
            btnChangeTroops.gameObject.SetActive(true);
        }
    }

    void UpdateFightMatchMode()
    {
        // Person and None modes leave the mode label unchanged. Group and GvG modes each set their
        // own text.
        if (GameProData.Inst().FightMatchMode == (FightMatchMode.PersonMode) ||
            GameProData.Inst().FightMatchMode == (FightMatchMode.None))
        {
            return;
        }

        if (GameProData.Inst().FightMatchMode == (FightMatchMode.GroupMode))
        {
            ModeLbl.text = LanguageManager.GetText("WINGVG_TIPS_4");
        }
        else if (GameProData.Inst().FightMatchMode == (FightMatchMode.GvGMode))
        {
            ModeLbl.text = LanguageManager.GetText("WINGVG_TIPS_5");
        }
    }

    public void Select()
    {
        // The selection is cleared first, so each panel redraws with nothing selected.
        _curSelectItem = null;
        foreach (var item in RoomTeamMemberPanels)
        {
            item.UpdateSelectDisplay();
        }
    }

    #region Protocl
    void OnUpdateRoomInfo()
    {
        // The team info is read again from GameProData, where the update for notify 71 is stored.
        mTeamInfo = GameProData.Inst().mGvGTeamInfo;
        InternationalState = mTeamInfo.InternationalState;
        UpdateData();
    }

    void UpdateInternationState()
    {
        // The toggle follows the team's state: 1 means on, and anything else or no team means off.
        if (mTeamInfo != null && mTeamInfo.InternationalState == 1)
        {
            BtnInternation.Set(true);
        }
        else
        {
            BtnInternation.Set(false);
        }
    }

    void OnChangeFightMatchModeSuccess()
    {
        _banChangeMode = false;
    }

    //房间信息变更
    void OnChangeMemberData(int playerId)
    {
        // Every panel receives the changed player id, and then the start button is redrawn and
        // auto start is re-checked.
        foreach (var item in RoomTeamMemberPanels)
        {
            item.UpdateData(playerId);
        }

        RoomStartBtnPanel.UpdateStartBtnDisplay();

        RoomStartBtnPanel.TriggerAuto();
    }

    //添加房间信息
    void OnAddMemberData(int playerId)
    {
        RoomStartBtnPanel.TriggerAuto();
        ChatData data = new ChatData();

        PlayerData mData = new PlayerData();
        PlayerData masterData = new PlayerData();
        // One pass finds both the player who joined and the homeowner. The homeowner is used as
        // the sender of the chat line.
        foreach (PlayerData item in mTeamInfo.Listdata)
        {
            if (item.id == playerId)
            {
                mData = item;
            }
            if (item.isHomeowners == 1)
            {
                masterData = item;
            }
        }

        if (mData == null)
        {
            return;
        }

        if (masterData == null)
        {
            return;
        }

        string str = string.Format(LanguageManager.GetText("WINGVG_TIPS_6"),
            GameStaticData.GetNormalName(mData.name));

        data.pid = masterData.id;
        // Length is the homeowner's name length plus 1 plus the message length; a 5-character name
        // and a 20-character message give 26.
        data.length = (ushort)((ushort)masterData.name.Length + 1 + (ushort)str.Length);
        data.info = str;
        // addChatData is shared, so the copy is made under its lock. Notify 7 is posted only after
        // the copy has finished.
        lock (GameProData.Inst().addChatData)
            GameProData.Inst().addChatData.copy(data);
        ReceiveNotify.AddMessage((ushort)7);
    }

    void OnDeleteMemberData(int playerId)
    {
        RoomStartBtnPanel.TriggerAuto();
    }
    /// <summary>
    /// 清除房间内容
    /// </summary>
    void OnClearRoom()
    {
        // The window returns to the previous one only when no room is selected and the window is
        // not already closing.
        if (GameProData.Inst().curSelectRoom == null)
        {
            if (!isBeforeDestroyWindow)
            {
                UIManager.GetInstance().ReturnWindow();
            }
        }
    }
    #endregion
}
