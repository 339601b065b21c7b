/*
 * Runs the wait room window. Awake wires the child panels, subscribes to notification codes and
 * room broadcasts, and then calls UpdateData. UpdateData finds the local player's record in
 * GameProData and rebuilds button visibility and panel contents from the selected room and
 * FightMatchMode. Player actions mostly check that the local player owns the room and then
 * construct a NetSend request; the screen catches up when the notification routed to
 * OnUpdateRoomInfo calls UpdateData again. Member changes arrive as broadcasts from
 * RoomEventNotify. GameProData.isInRoom is true from Awake until OnDestroy.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using CSUI.Core;
using Broadcast;

public class WaitRoomManager : MonoBehaviour
{
    #region 子组件
    public UIToggle toggleSetBalance;
    public GameObject btnChangeTroops;
    public GameObject KickBtn;

    public RoomMapInfoPanel RoomMapInfoPanel;
    public List<RoomTeamMemberPanel> RoomTeamMemberPanels;
    public RoomSettingPanel winSettingGame;
    public WinInvitenfriendPanel winInviteFriendPanel;
    public RoomItemListTitlePanel RoomItemListTitlePanel;
    public RoomStartBtnPanel RoomStartBtnPanel;
    #endregion

    /// <summary>
    /// The local player's entry, taken from playerDataList or playerDataListByJudge by matching
    /// player.me.playerID. Methods such as StartGameBtn, Ready and UpdateKickBtn read it directly,
    /// so they expect UpdateData to have found the player first.
    /// </summary>
    private PlayerData _ownPlayerData;
    public PlayerData OwnPlayerData
    {
        get
        {
            return _ownPlayerData;
        }
    }

    /// <summary>
    /// The reference stored at the end of the previous UpdateData. It is compared by isHomeowners
    /// to decide whether RoomStartBtnPanel.TriggerAuto needs to run.
    /// </summary>
    private PlayerData _oldOwnPlayerData;

    /// <summary>
    /// Set when Invoke_ChangeMatchMode sends a mode switch, and cleared by
    /// OnChangeFightMatchModeSuccess. Further switches are ignored until the server confirms.
    /// </summary>
    private bool _banChangeMode;


    public GameObject HomeownersClickPart;
    public GameObject TeamModelClickPart;

    public GameObject ChatParent;
    public GameObject HoverChatPrefabs;

    /// <summary>
    /// When false, the next Invoke_ChangeMatchMode only resets this to true and sends nothing.
    /// Nothing in this class sets it to false.
    /// </summary>
    public bool _isSendMsgByTeamModel = true;
    // 队伍模式按钮..
    public UIToggle btnTeamModel_FRIENDLY;
    public UIToggle btnTeamModel_CO_OP;

    // 平均分配队伍
    public GameObject btnOpenRandomTeam;
    // 平均分配队伍的提示按钮
    public GameObject randomTeamTip;
    /// <summary>
    /// Lets OnOpenRandomTeamClick send one request. UpdateData reopens it in GroupMode after the
    /// room refreshes.
    /// </summary>
    private bool _isOpenRandomTeamClick = true;
    // 平均队伍按钮
    public UIToggle openRandomTeamToggle;

    // 分配队伍提示物体
    public GameObject tweenTip;
    public UILabel tweenTipLab;

    public RoomSearchPanel SettingPassWordPanel;
    public GameObject btnSettingPassword;
    // 评委按钮
    public GameObject btnJudge;
    public UILabel judgeLbl;

    public JudgePartManager judgePartManager;
    
    public GameObject btnRecruitJoin;    //招人button
    

    /// <summary>
    /// The team mode toggles are looked up by child path under HomeownersClickPart; when found,
    /// they replace whatever was assigned in the inspector. The panels are initialized before
    /// UpdateData because UpdateData calls into them.
    /// </summary>
    void Awake()
    {
        // 查找常用组件
        Transform findTrans = HomeownersClickPart.transform.Find("PartByTeamModel/btnTeamModel - FRIENDLY");
        if (findTrans != null)
        {
            btnTeamModel_FRIENDLY = findTrans.GetComponent<UIToggle>();
        }
        findTrans = HomeownersClickPart.transform.Find("PartByTeamModel/btnTeamModel - CO-OP");
        if (findTrans != null)
        {
            btnTeamModel_CO_OP = findTrans.GetComponent<UIToggle>();
        }
        if (openRandomTeamToggle == null)
        {
            openRandomTeamToggle = btnOpenRandomTeam.GetComponent<UIToggle>();
        }
        tweenTipLab.text = LanguageManager.GetText(LanguageKey.OPEN_SET_RANDOM_TEAM_TIP);
        // These are raw numeric codes rather than ProtoAction names; OnDestroy releases the same
        // two codes.
        ReceiveNotify.Add(9, OnUpdateRoomInfo);
        ReceiveNotify.Add(7008, OnChangeFightMatchModeSuccess);

        BroadcastMsg.Instance.AddListener<int>(WIN_ROOM_DATA.ROOM_CHANGE_MEMBER_DATA.ToString(), OnChangeMemberData);
        BroadcastMsg.Instance.AddListener<int>(WIN_ROOM_DATA.ROOM_DELETE_MEMBER_DATA.ToString(), OnDeleteMemberData);
        BroadcastMsg.Instance.AddListener(WIN_ROOM_DATA.CLEAR_ROOM.ToString(), OnClearRoom);

        RoomItemListTitlePanel.Init(this);
        RoomMapInfoPanel.Init(this);
        winSettingGame.ClosePanel();
        winInviteFriendPanel.Init(Invoke_InviteFriend);
        RoomStartBtnPanel.Init(this);
        foreach (RoomTeamMemberPanel _eachPanel in RoomTeamMemberPanels)
        {
            _eachPanel.Init(this);
        }
        judgePartManager.Init();
        // This first refresh relies on curSelectRoom being set, because UpdateData reads it
        // without a check.
        UpdateData();

        GameProData.Inst().isInRoom = true;
        if (GameProData.Inst().isRunGuidePartByFightCount == 0)
        {
            GuideManager.Inst.guidePartManager.OnMultiFightGuide();
        }

        GameRunningData.Instance.ConfigHoverChat(ChatParent, HoverChatPrefabs, NewChat.part.ChatType.Chat_Room, false);

        UIEventListener.Get(tweenTip).onClick += OnTweenTipClick;

        SettingPassWordPanel.Invoke_OnClose();

        // The judge button is shown whenever the local player's ISJudge is nonzero.
        btnJudge.SetActive(!(GameProData.Inst().player.me.ISJudge == 0));
    }
    /// <summary>
    /// Undoes Awake's subscriptions, empties the room chat list and clears the in-room flag.
    /// </summary>
    void OnDestroy()
    {
        ReceiveNotify.Release((ushort)9, OnUpdateRoomInfo);
        ReceiveNotify.Release((ushort)7008, OnChangeFightMatchModeSuccess);
        BroadcastMsg.Instance.ReleaseListener<int>(WIN_ROOM_DATA.ROOM_CHANGE_MEMBER_DATA.ToString(), OnChangeMemberData);
        BroadcastMsg.Instance.ReleaseListener<int>(WIN_ROOM_DATA.ROOM_DELETE_MEMBER_DATA.ToString(), OnDeleteMemberData);
        BroadcastMsg.Instance.ReleaseListener(WIN_ROOM_DATA.CLEAR_ROOM.ToString(), OnClearRoom);

        GameProData.Inst().chatManager.ChatList[NewChat.part.ChatType.Chat_Room].Clear();

        GameProData.Inst().isInRoom = false;
    }

    /// <summary>
    /// Leaves the Photon room and constructs a NetSendLeaveRoom, the same pattern this class uses
    /// for every server request.
    /// </summary>
    public void MainMenuReturn()
    {
        PhotonNetwork.LeaveRoom();
        new NetSendLeaveRoom();
    }

    /// <summary>
    /// Checks every 20th frame (frames 20, 40, 60 and so on) and hides the window once no room is
    /// selected.
    /// </summary>
    void Update()
    {
        if (Time.frameCount % 20 == 0 && GameProData.Inst().curSelectRoom == null)
        {
            UIManager.GetInstance().HideWindow(HudType.winWaitRoom_v1);
        }
    }

    /// <summary>
    /// GameStart点击
    /// </summary>
    public void Invoke_StartGameBtn()
    {
        StartGameBtn(false);
    }
    /// <summary>
    /// Returns true when a start or match request was made. With auto set, tips are suppressed, and
    /// a running match is not cancelled. In BattleMode it needs at least two players who are all
    /// ready. In GroupMode, readiness is checked only when more than one player is present. For
    /// other modes nothing is sent and it still returns true once the owner check passes.
    /// </summary>
    public bool StartGameBtn(bool auto)
    {
        // After a battle start, further starts are ignored until the lock is cleared
        // somewhere else.
        if (GameProData.Inst().LockSwapMatchMode)
        {
            return false;
        }

        // Only the room owner may start; everyone else gets false with no tip.
        if (_ownPlayerData.isHomeowners == 0)
        {
            return false;
        }
        //  多人模式
        if (GameProData.Inst().FightMatchMode == FightMatchMode.BattleMode)
        {
            if (GameProData.Inst().playerDataList.Count <= 1)
            {
                if (!auto)
                {
                    InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINCREATEROOM_UNDER_TWO_NUM));
                }
                return false;
            }
            if (Common.IsAllReady() == false)
            {
                if (!auto)
                {
                    InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINCREATEROOM_UN_READY));
                }

                return false;
            }

        }
        else if (GameProData.Inst().FightMatchMode == FightMatchMode.GroupMode)
        {
            if (GameProData.Inst().playerDataList.Count > 1 && Common.IsAllReady() == false)
            {
                if (!auto)
                {
                    InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINCREATEROOM_UN_READY));
                }
                return false;
            }
        }

        // 开始(开始匹配)
        if (GameProData.Inst().FightMatchMode == FightMatchMode.GroupMode)
        {
            // In GroupMode the button toggles matching: a manual press while matching cancels, and
            // otherwise WinMatch starts a match.
            if (GameProData.Inst().IsMatching)
            {
                if (auto)
                {
                    return false;
                }
                new NetSendCancelStartGame();
            }
            else
            {
                WinMatch.Instance.StartMatch(false);
            }
        }
        else if (GameProData.Inst().FightMatchMode == FightMatchMode.BattleMode)
        {
            // With balance on and a mode id other than 222, the start is refused unless
            // Common.IsBattleModeDiffentSide reports that the sides differ.
            if (GameProData.Inst().curSelectRoom.gameModeId != 222
                && Common.IsBattleModeDiffentSide() == false
                && GameProData.Inst().curSelectRoom.isBalance == 1)
            {
                if (!auto)
                {
                    InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINCREATEROOM_NEED_ONE_NUM));
                }
                return false;
            }
            GameProData.Inst().FightMatchMode = FightMatchMode.BattleMode;
            new NetSendStarGame();
            // Set after the start request, so the LockSwapMatchMode check at the top blocks
            // further starts.
            GameProData.Inst().LockSwapMatchMode = true;
        }
        return true;
    }


    /// <summary>
    /// ready 按钮的点击
    /// </summary>
    public void Invoke_ReadyBtn()
    {
        Ready(false);
    }

    /// <summary>
    /// State 0 sends ready and state 1 sends cancel, though an auto call never cancels. Any other
    /// state sends nothing but still returns true.
    /// </summary>
    public bool Ready(bool auto)
    {
        if (_ownPlayerData.state == 0)
        {
            new NetSendSetReady();
        }
        else if (_ownPlayerData.state == 1)
        {
            if (auto)
            {
                return false;
            }
            new NetSendSetCancel();
        }
        return true;
    }



    /// <summary>
    /// GameSetting 点击
    /// </summary>
    public void Invoke_SettingGame()
    {
        if (_ownPlayerData.isHomeowners == 0)
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINCREATEROOM_FAULT_HOUSE_OWNER));
            return;
        }
        Modes modData = XmlsManager.Inst.modes.getDataById(GameProData.Inst().curSelectRoom.gameModeId.ToString());
        winSettingGame.OpenPanel();
    }

    /// <summary>
    /// 设置平衡
    /// </summary>
    public void Invoke_SetBalance()
    {
        if (_ownPlayerData.isHomeowners == 0)
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINCREATEROOM_FAULT_HOUSE_OWNER));
            return;
        }
        // A checked toggle sends 0 and an unchecked one sends 1. This is the same inverted mapping
        // that UpdateBalanceToggleDisplay uses to show isBalance.
        byte toValue = toggleSetBalance.value ? (byte)0 : (byte)1;

        new NetSendSetBalance(toValue);
    }

    /// <summary>
    /// 打开邀请好友
    /// </summary>
    public void Invoke_OpenInviteFriendPanel()
    {
        if (_ownPlayerData.isHomeowners == 0)
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINCREATEROOM_FAULT_HOUSE_OWNER));
            return;
        }
        winInviteFriendPanel.OpenView();
    }
    /// <summary>
    /// 转阵营
    /// </summary>
    public void Invoke_SwapTroops()
    {
        // In GroupMode it flips the room's isSetTeam: 1 sends 2, and any other nonzero value sends
        // 1. A value of 0 only logs an error.
        if (GameProData.Inst().FightMatchMode == FightMatchMode.GroupMode)
        {
            int curvalue = GameProData.Inst().curSelectRoom.isSetTeam;
            if (curvalue != 0)
            {
                new NetSendSetTeamByRoom((curvalue == 1) ? (byte)2 : (byte)1);
            }
            else
            {
                Debug.LogError("this mode is error" + curvalue);
            }
        }
        else
        {
            // Outside GroupMode, troops 0 counts as 2, so the result is 0→1, 1→2 and 2→1.
            int troops = _ownPlayerData.troops == 0 ? 2 : _ownPlayerData.troops;
            new NetSendChangeTroops((troops == 1) ? (byte)2 : (byte)1);
        }
    }

    /// <summary>
    /// 进行邀请
    /// </summary>
    public void Invoke_InviteFriend(List<FriendData> list)
    {
        if (list.Count == 0)
        {
            return;
        }
        for (int i = 0; i < list.Count; i++)
        {
            new NetSendInviteFriend(list[i].friendId);
        }
    }

    /// <summary>
    /// 改变匹配状态
    /// </summary>
    public void Invoke_ChangeMatchMode()
    {
        // Switches between GroupMode and BattleMode. The local mode changes as soon as the request
        // is sent, before the server confirms. Other modes are left unchanged.
        if (!_isSendMsgByTeamModel)
        {
            _isSendMsgByTeamModel = true;
            return;
        }

        if (_banChangeMode == true)
        {
            return;
        }

        if (_ownPlayerData.isHomeowners == 0)
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINCREATEROOM_FAULT_HOUSE_OWNER));
            return;
        }

        if (GameProData.Inst().FightMatchMode == FightMatchMode.GroupMode)
        {
            new NetSendIsMatchingEnter(0);

            GameProData.Inst().FightMatchMode = FightMatchMode.BattleMode;
            _banChangeMode = true;
        }
        else if (GameProData.Inst().FightMatchMode == FightMatchMode.BattleMode)
        {
            new NetSendIsMatchingEnter(1);

            GameProData.Inst().FightMatchMode = FightMatchMode.GroupMode;
            _banChangeMode = true;
        }
    }


    /// <summary>
    /// Only the owner can kick. The target is the first toggled item found in the member panels.
    /// </summary>
    public void Invoke_Kick()
    {
        if (_ownPlayerData.isHomeowners == 0)
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINCREATEROOM_FAULT_HOUSE_OWNER));
            return;
        }

        PlayerItemByRoom _curItem = null;
        foreach (var _eachPanel in RoomTeamMemberPanels)
        {
            foreach (var _eachItem in _eachPanel.Items.Values)
            {
                if (_eachItem.Toggle.value)
                {
                    _curItem = _eachItem;
                    // This break leaves only the inner loop, so if items are selected in several
                    // panels, the last panel scanned wins.
                    break;
                }
            }
        }

        if (_curItem != null)
        {
            new NetSendKickOutUser(_curItem.Data.id);
        }
    }

    public void Invoke_OpenSettingPasswordPanel()
    {
        // The password panel's text is CURRENT_ROOM_ID formatted with the room id; the entered
        // password is passed to SettingPassWordCallback.
        string str = string.Format(LanguageManager.GetText("CURRENT_ROOM_ID"), GameProData.Inst().curSelectRoom.id);
        SettingPassWordPanel.OpenPanel<string>(str, SettingPassWordCallback);
    }

    public void Invoke_ChangeJudge()
    {
        new NetSendChangeJudge();
    }

    /// <summary>
    /// 招人按钮点击
    /// </summary>
    public void Invoke_RecruitBtn()
    {
        // The dialog text comes from the current mode's opentime field, with a literal default
        // used when the mode is not found. The dialog's confirmation calls SendRecruit.
        int modeId = GameProData.Inst().curSelectRoom.gameModeId;
        Modes modData = XmlsManager.Inst.modes.getDataById(modeId.ToString());
        string defaultText = "Pvp招募请求~~~~";
        if (modData != null)
        {
            defaultText = modData.opentime;
        }
        TipExpand.AddTipMsg(this, TipType.DialogBox,
                            new object[]{
                            defaultText,
                            defaultText,
                            LanguageManager.GetText("RECRUIT_BTN")
                        },
                            SendRecruit);
    }


    void SendRecruit(object param)
    {
        // The dialog returns an object, so it is cast to string for the request.
        string _param = (string)param;
        new NetSendPvpPropaganda(GameProData.Inst().curSelectRoom.id, _param, 10);
    }
    #region 更新数据相关

    /// <summary>
    /// Rebuilds everything from GameProData, and several later steps override earlier ones, so the
    /// order matters. It returns early, after the team assignment and the own-player search, if the
    /// local player is not found.
    /// </summary>
    void UpdateData()
    {
        bool isChange = false;
        // In the Youxi mode, troops alternate by list position: the 1st player gets 2, the 2nd
        // gets 1, the 3rd gets 2, and so on.
        if (GameProData.Inst().curSelectRoom.gameModeId == ModeId.Youxi)
        {
            int i = 1;
            foreach (PlayerData _data in GameProData.Inst().playerDataList)
            {
                if (i % 2 == 0)
                {
                    _data.troops = 1;
                }
                else
                {
                    _data.troops = 2;
                }
                i++;
            }
        }
        // Finds the local player among the regular members. The judge list below is searched
        // afterward, so a match there replaces both _ownPlayerData and isChange.
        foreach (PlayerData _data in GameProData.Inst().playerDataList)
        {

            if (_data.id == GameProData.Inst().player.me.playerID)
            {
                if (_oldOwnPlayerData == null)
                {
                    isChange = true;
                }
                else
                {
                    if (_oldOwnPlayerData.isHomeowners != _data.isHomeowners)
                    {
                        isChange = true;
                    }
                    else
                    {
                        isChange = false;
                    }
                }

                _ownPlayerData = _data;
                break;
            }
        }
        foreach (PlayerData _data in GameProData.Inst().playerDataListByJudge)
        {

            if (_data.id == GameProData.Inst().player.me.playerID)
            {
                if (_oldOwnPlayerData == null)
                {
                    isChange = true;
                }
                else
                {
                    if (_oldOwnPlayerData.isHomeowners != _data.isHomeowners)
                    {
                        isChange = true;
                    }
                    else
                    {
                        isChange = false;
                    }
                }

                _ownPlayerData = _data;
                break;
            }
        }

        // TriggerAuto runs on the first refresh and whenever the local player's owner flag changed
        // since the last one.
        if (isChange)
        {
            RoomStartBtnPanel.TriggerAuto();
        }
        if (_ownPlayerData == null)
        {
            return;
        }

        // The owner controls are visible only when isHomeowners is nonzero.
        HomeownersClickPart.SetActive(!(_ownPlayerData.isHomeowners == 0));

        int modeId = GameProData.Inst().curSelectRoom.gameModeId;

        UpdateChangeTroopsBtn();

        if (GameProData.Inst().FightMatchMode == FightMatchMode.GroupMode)
        {
            btnTeamModel_FRIENDLY.value = true;
        }
        else if (GameProData.Inst().FightMatchMode == FightMatchMode.BattleMode)
        {
            btnTeamModel_CO_OP.value = true;
            btnChangeTroops.SetActive(true);
            toggleSetBalance.gameObject.SetActive(true);
        }
        // In the Youxi mode the team mode controls, troop button and balance toggle are hidden,
        // and BattleMode is forced. The inner if/else is overridden by the SetActive(false) that
        // follows it.
        if (modeId == ModeId.Youxi)
        {
            TeamModelClickPart.SetActive(false);

            if (modeId != ModeId.Youxi)
            {
                btnChangeTroops.SetActive(true);
            }
            else
            {
                btnChangeTroops.SetActive(false);
            }

            btnChangeTroops.SetActive(false);
            toggleSetBalance.gameObject.SetActive(false);
            GameProData.Inst().FightMatchMode = FightMatchMode.BattleMode;
        }
        else
        {
            TeamModelClickPart.SetActive(true);
        }


        foreach (RoomTeamMemberPanel panel in RoomTeamMemberPanels)
        {
            panel.UpdateUI(GameProData.Inst().playerDataList);
        }


        UpdateBalanceToggleDisplay();
        RoomMapInfoPanel.UpdateData();
        RoomStartBtnPanel.UpdateStartBtnDisplay();


        Select();

        _oldOwnPlayerData = _ownPlayerData;


        // In BattleMode with a mode id other than 222, team mode switching is hidden once players
        // exceed half of maxNum, truncated. For example, maxNum 10 gives 5, so 6 players hide it;
        // maxNum 9 gives 4.
        if ((GameProData.Inst().FightMatchMode == FightMatchMode.BattleMode
            && GameProData.Inst().curSelectRoom.gameModeId != 222))
        {
            int curPlayerCount = GameProData.Inst().playerDataList.Count;
            int maxPlayerCount = (int)(GameProData.Inst().curSelectRoom.maxNum * 0.5f);
            if (curPlayerCount > maxPlayerCount)
            {
                TeamModelClickPart.SetActive(false);
            }
            else
            {
                if (GameProData.Inst().curSelectRoom.gameModeId != ModeId.Youxi)
                {
                    TeamModelClickPart.SetActive(true);
                }
            }
        }

        // Mode id 222 always hides the troop and balance controls, overriding the earlier steps.
        if (GameProData.Inst().curSelectRoom.gameModeId == 222)
        {
            btnChangeTroops.SetActive(false);
            toggleSetBalance.gameObject.SetActive(false);
        }

        // The random team toggle is checked when isSetTeam is 0. The troop button and tip are
        // shown when isSetTeam is nonzero, and the click lock is reopened.
        btnOpenRandomTeam.gameObject.SetActive(GameProData.Inst().FightMatchMode == FightMatchMode.GroupMode);

        if (GameProData.Inst().FightMatchMode == FightMatchMode.GroupMode)
        {
            if (openRandomTeamToggle != null)
            {
                openRandomTeamToggle.value = GameProData.Inst().curSelectRoom.isSetTeam == 0 ? true : false;
                btnChangeTroops.SetActive(GameProData.Inst().curSelectRoom.isSetTeam != 0);
                randomTeamTip.SetActive(GameProData.Inst().curSelectRoom.isSetTeam != 0);
            }
            _isOpenRandomTeamClick = true;
        }
        else if (GameProData.Inst().FightMatchMode == FightMatchMode.BattleMode)
        {
            randomTeamTip.SetActive(false);
        }

        // The password and recruit buttons need ownership, and recruiting also needs a nonzero
        // PvpRecruit on the local player.
        btnSettingPassword.SetActive(_ownPlayerData.isHomeowners != 0);

        if (_ownPlayerData.isHomeowners != 0 && GameProData.Inst().player.me.PvpRecruit != 0)
        {
            btnRecruitJoin.SetActive(true);
        }
        else
        {
            btnRecruitJoin.SetActive(false);
        }


        BroadcastMsg.Instance.Broadcast(WIN_ROOM_DATA.JUDGE_INFO_CHANGE.ToString());
        // The judge button label reflects whether the local player is in the judge list.
        bool isInJudgeList = false;
        foreach (PlayerData player in GameProData.Inst().playerDataListByJudge)
        {
            if (player.id == GameProData.Inst().player.me.playerID)
            {
                isInJudgeList = true;
                break;
            }
        }
        judgeLbl.text = isInJudgeList ? LanguageManager.GetText(LanguageKey.JUDGE_VIEW_CLOSE) : LanguageManager.GetText(LanguageKey.JUDGE_VIEW_OPEN);
        judgePartManager.OnJudgeInfoChange();

        RoomMapInfoPanel.UpdateSucceedCount();
        // The pop list state takes whether the local player is the owner and whether the room is
        // in BattleMode.
        RoomMapInfoPanel.SetPopListState(_ownPlayerData.isHomeowners != 0, GameProData.Inst().FightMatchMode == FightMatchMode.BattleMode);
    }

    /// <summary>
    /// 转阵亡按钮更新
    /// </summary>
    void UpdateChangeTroopsBtn()
    {
        // 如果是GvG方式
        if (GameProData.Inst().FightMatchMode == FightMatchMode.GroupMode)
        {
            btnChangeTroops.gameObject.SetActive(false);
            toggleSetBalance.gameObject.SetActive(false);
        }
        // 如里匹配方式
        else if (GameProData.Inst().FightMatchMode == FightMatchMode.BattleMode)
        {
            toggleSetBalance.gameObject.SetActive(true);
            if (GameProData.Inst().curSelectRoom.isBalance == 1)
            {
                btnChangeTroops.gameObject.SetActive(true);
            }
            else
            {
                btnChangeTroops.gameObject.SetActive(false);
            }
        }

        // This check runs last, so in the Youxi mode it wins over the branches above and switches
        // FightMatchMode to BattleMode before UpdateData reads it. UpdateData later hides
        // btnChangeTroops again for Youxi.
        if (GameProData.Inst().curSelectRoom.gameModeId == ModeId.Youxi)
        {
            GameProData.Inst().FightMatchMode = FightMatchMode.BattleMode;
            toggleSetBalance.gameObject.SetActive(false);
            btnChangeTroops.gameObject.SetActive(true);
        }
    }

    public void fightBefore()
    {
        UIManager.GetInstance().ShowWindow(HudType.FightBefore);
    }

    /// <summary>
    /// isBalance 0 shows the toggle checked. The toggle's collider is disabled for non-owners, so
    /// they see the setting but cannot click it.
    /// </summary>
    void UpdateBalanceToggleDisplay()
    {
        RoomItemListTitlePanel.UpdateUI();
        if (GameProData.Inst().curSelectRoom.isBalance == 0)
        {
            toggleSetBalance.value = true;
        }
        else
        {
            toggleSetBalance.value = false;
        }

        if (_ownPlayerData.isHomeowners == 0)
        {
            toggleSetBalance.GetComponent<BoxCollider>().enabled = false;
        }
        else
        {
            toggleSetBalance.GetComponent<BoxCollider>().enabled = true;
        }
    }

    void UpdateFightMatchMode()
    {
        if (GameProData.Inst().FightMatchMode == FightMatchMode.PersonMode ||
            GameProData.Inst().FightMatchMode == FightMatchMode.None)
        {
            return;
        }

    }
    #endregion

    //-------------------------------------------------------------------------
    private PlayerItemByRoom _curSelectItem;
    public PlayerItemByRoom CurSelectItem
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

    /// <summary>
    /// Clears the selection, lets each panel redraw its selection state, and then refreshes the
    /// kick button.
    /// </summary>
    public void Select()
    {
        _curSelectItem = null;
        foreach (RoomTeamMemberPanel eachPanel in RoomTeamMemberPanels)
        {
            eachPanel.UpdateSelectDisplay();
        }


        UpdateKickBtn();
    }

    /// <summary>
    /// The kick button shows only when the local isHomeowners is exactly 1 and the selected member
    /// is not an owner. Any other value hides it.
    /// </summary>
    public void UpdateKickBtn()
    {
        if (_ownPlayerData.isHomeowners == 0)
        {
            KickBtn.gameObject.SetActive(false);
            return;
        }
        if (_curSelectItem == null)
        {
            KickBtn.gameObject.SetActive(false);
            return;
        }

        if (_ownPlayerData.isHomeowners == 1)
        {
            if (_curSelectItem.Data.isHomeowners == 1)
            {
                KickBtn.gameObject.SetActive(false);
            }
            else
            {
                KickBtn.gameObject.SetActive(true);
            }
        }
        else
        {
            KickBtn.gameObject.SetActive(false);
        }
    }


    #region UpdateByPackage

    void OnUpdateRoomInfo()
    {
        UpdateData();
    }

    /// <summary>
    /// Confirmation of a mode switch, which allows the next Invoke_ChangeMatchMode to send again.
    /// </summary>
    void OnChangeFightMatchModeSuccess()
    {
        _banChangeMode = false;
    }

    /// <summary>
    /// The playerId comes from the ROOM_CHANGE_MEMBER_DATA broadcast. Each panel updates that
    /// member, and then the start button is refreshed and re-evaluated.
    /// </summary>
    void OnChangeMemberData(int playerId)
    {
        foreach (RoomTeamMemberPanel eachPanel in RoomTeamMemberPanels)
        {
            eachPanel.UpdateData(playerId);
        }
        RoomStartBtnPanel.UpdateStartBtnDisplay();
        RoomStartBtnPanel.TriggerAuto();
    }

    /// <summary>
    /// A member removal only re-evaluates the automatic start through RoomStartBtnPanel.
    /// </summary>
    void OnDeleteMemberData(int playerId)
    {
        RoomStartBtnPanel.TriggerAuto();
    }

    /// <summary>
    /// On a room clear broadcast, the player leaves only when no room is selected anymore.
    /// </summary>
    void OnClearRoom()
    {
        if (GameProData.Inst().curSelectRoom == null)
        {
            MainMenuReturn();
        }
    }
    #endregion
    
    #region

    /// <summary>
    /// Toggles the room between isSetTeam 0 and 2, and then blocks further clicks until UpdateData
    /// reopens them.
    /// </summary>
    void OnOpenRandomTeamClick(GameObject go)
    {
        if (!_isOpenRandomTeamClick)
            return;
        if (GameProData.Inst().curSelectRoom.isSetTeam == 0)
        {
            new NetSendSetTeamByRoom(2);
        }
        else
        {
            new NetSendSetTeamByRoom(0);
        }
        _isOpenRandomTeamClick = false;
    }

    void OnRandomTeamTipClick(GameObject go)
    {
        // Scales the tip up to full size over 0.2 seconds to show it.
        TweenScale.Begin(tweenTip, 0.2f, Vector3.one);
    }

    void OnTweenTipClick(GameObject go)
    {
        // Scales the tip to zero over 0.2 seconds, which hides it again.
        TweenScale.Begin(tweenTip, 0.2f, Vector3.zero);
    }

    void SettingPassWordCallback(string password)
    {
        new NetSendSetPassword(password);
    }
    #endregion
}
