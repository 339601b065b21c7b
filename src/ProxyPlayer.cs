/*
 * Holds client-side player state that arrives as server broadcasts and exposes it to UI code:
 * level-ups, the first-recharge gun reward, single-mission rewards, raid and GvG invitations, raid
 * team chat, card buffs and diamond double-exchange flags. The single instance subscribes its
 * handlers on the message bus in AddListener and removes the same pairs in ReleaseListener. Each
 * handler casts the incoming MsgBase to its concrete type, stores fields and often rebroadcasts a
 * local event so windows refresh. Update runs every frame to count down the raid chat cooldown and
 * to show the mission reward once its flags line up. Two HTTP posts fetch double-exchange data and
 * request activity rewards.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using CSUI.Core;

public class ProxyPlayer : ProxyBase {
    /// <summary>
    /// Backing field for Instance. End sets it to null, so the next access builds a fresh object
    /// with empty invite lists, chat and flags.
    /// </summary>
    private static ProxyPlayer _instance;
    /// <summary>
    /// Set by ReceiveLevelChange and consumed by NotifyLevelUp, which nulls it after showing the
    /// effect. Null means no level-up is pending.
    /// </summary>
    private MsgPlayerLevelAndExp _playerInfo;
    /// <summary>
    /// Filled by ReceiveGunReward. On result 0, ReceiveGunRewardResult reads itemId and itemNum
    /// from it, so a reward message must arrive before a success result.
    /// </summary>
    public GetGunReward GunReward;
    public int NewUnLockId;
    /// <summary>
    /// Set from the unlock message: a nonzero IsFinish gives true. While true, ShowMissionReward
    /// does not raise _showEffect.
    /// </summary>
    public bool singleComplete=false;
    public Aimap CurAiMap;
    /// <summary>
    /// Raised only by ReceiveMissionComplete on ErrorId 0. ShowMissionReward clears it together
    /// with levelUpend, so each reward display needs a new success response and a new LevelUpEnd
    /// event.
    /// </summary>
    private bool _showMisReward = false;
    private bool levelUpend = false;
    private bool _showEffect = false;
    public bool AutoFire = false;
    /// <summary>
    /// Seconds left before another raid chat may be sent. ReqRaidSendChat sets it to 2, and
    /// ChatLogic lowers it each frame and holds it at 0.
    /// </summary>
    private float _chatTiming;

    // GvG邀请列表
    public Dictionary<int, MsgGVGInvite> GvGBeInviteList = new Dictionary<int, MsgGVGInvite>();
    // 跨服战邀请列表
    public Dictionary<int, MsgRaidInvitationInfo> RaidBeInviteList = new Dictionary<int, MsgRaidInvitationInfo>();
    //跨服战聊天
    public List<MsgReceiveRaidChatTeam> Chats = new List<MsgReceiveRaidChatTeam>();
    /// <summary>
    /// OnMsgChatTeam drops the oldest entry once Chats grows past this count. Only one entry is
    /// added per message, so one removal keeps the list at this size or below.
    /// </summary>
    public int MaxRaidChatLength = 10;

    /// <summary>
    /// Starts true and stays true until the first able-recharge message overwrites it.
    /// </summary>
    private bool _ableRecharge = true;

    //双倍情况
    private int _exchangeDiamondLevel;
    /// <summary>
    /// Item ids marked as double. SetExchangeDouble keeps the ids unique, and every HTTP refresh
    /// response empties the list before the new data is broadcast.
    /// </summary>
    private List<int> ExchangeDiamondDouble = new List<int>();

    /// <summary>
    /// Raw bytes of the last double-exchange HTTP response, kept exactly as received.
    /// </summary>
    public byte[] ReceDoubleData = null;

    /// <summary>
    /// Replaced as a whole list by each card-buff message, never merged.
    /// </summary>
    public List<CardBuffRefreshData> cardBufflist = new List<CardBuffRefreshData>();

    #region 初始化
    public ProxyPlayer()
        : base(ProxyType.ProxyPlayer) {
    }

    /// <summary>
    /// Lazily creates the instance on first read. The setter exists so End can drop it.
    /// </summary>
    public static ProxyPlayer Instance {
        get {
            if (_instance == null) {
                _instance = new ProxyPlayer();
            }
            return _instance;
        }
        set {
            _instance = value;
        }
    }

    /// <summary>
    /// Runs the base teardown before dropping the singleton, so base cleanup still reaches this
    /// object.
    /// </summary>
    public override void End() {
        base.End();
        Instance = null;
    }

    public MsgPlayerLevelAndExp PlayerInfo {
        get { return _playerInfo; }
    }

    public bool ShowEffect {
        get { return _showEffect; }
    }

    /// <summary>
    /// Bus keys are numeric message ids cast to ushort and turned into decimal text.
    /// ReleaseListener must use the same key, type argument and handler for each entry, or the
    /// handler stays subscribed. The three object-typed listeners only forward their key to a
    /// network request.
    /// </summary>
    public override void AddListener() {
        Broadcast.BroadcastMsg.Instance.AddListener<object>(((ushort)MsgErrorBaseIDDefine.BASE_EVENT_PLAYER_GETINFO).ToString(), OnGunsGroupData);
        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)MsgChatID.CHAT_RECE_CHAT_RECE_LEVEL_CHANGE).ToString(), ReceiveLevelChange);
        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)MsgChatID.CHAT_RECE_PLAYER_HONOR).ToString(), OnPlayerHonor);
        Broadcast.BroadcastMsg.Instance.AddListener(PlayerMsg.LevelUp.ToString(), NotifyLevelUp);
        Broadcast.BroadcastMsg.Instance.AddListener(PlayerMsg.LevelUpEnd.ToString(), NotifyLevelUpEnd);
        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)MessageDefine.CHAT_RECE_GOT_GET_GOOD_ITEM).ToString(), OnGetGoodItem);
        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)MessageDefine.CHAT_RECE_GET_FIRST_RECHARGE_RECORD).ToString(), ShowFirstRechargeBtn);
        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)MessageDefine.CHAT_RECE_GET_FIRST_RECHARGE_REWARD).ToString(), ReceiveGunReward);
        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)MessageDefine.CHAT_RECE_GET_ABLE_RECHARGE).ToString(), OnReceiveAbleRecharge);
        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)MessageDefine.CHAT_RECE_GET_FIRST_RECHARGE_REWARD_RESULT).ToString(), ReceiveGunRewardResult);
        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)MessageDefine.CHAT_RECE_THWART_DOUBLE_RESULT).ToString(), RefreshDiamondDouble);
        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)MessageDefine.CHAT_RECE_UNLOCK_MISSION_MSG).ToString(), ReceiveUnlockMission);
        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)MessageDefine.SINGLEMISSION_REWARD_RSP).ToString(), ReceiveMissionComplete);

        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)MessageDefine.CHAT_RECEIVEGVGBEINVITED).ToString(), ReceiveGvGBeInvitedInfo);
        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)MessageDefine.CHAT_RECEIVEGVGTEAMINFO).ToString(), ReceiveGvGTeamInfo);
        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)MessageDefine.CHAT_RECEIVERAIDBEINVITED).ToString(), ReceiveRaidBeInvitedInfo);
        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)MessageDefine.CHAT_RECEIVERAIDENTERTEAM).ToString(), ReceiveRaidEnterTeam);
        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)MessageDefine.CHAT_RECEIVERAIDTEAMINFO).ToString(), ReceiveRaidTeamInfo);
        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)MessageDefine.CHAT_RECEIVERAIDTEAMCHATMSG).ToString(), OnMsgChatTeam);
        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)MessageDefine.CHAT_RECEIVERAIDKICKING).ToString(), OnReceiveRaidKicking);
        Broadcast.BroadcastMsg.Instance.AddListener<object>(((ushort)MessageDefine.EVENT_GET_CHECK_LANDING_PRIZE).ToString(), OnGetCheckLandingPrize);

        Broadcast.BroadcastMsg.Instance.AddListener<object>(((ushort)MessageDefine.EVENT_GET_TASK_SCORE).ToString(), OnGetTaskScore);

        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)MessageDefine.CHAT_RECE_RAID_PROPAGANDA).ToString(), OnReceiveRaidPropaganda);
        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)MessageDefine.CHAT_RECE_GET_CARD_BUFF).ToString(), OnReceiveCardBuffRefresh);
    }

    /// <summary>
    /// Mirrors AddListener entry for entry. Keep both lists in step when adding a handler.
    /// </summary>
    public override void ReleaseListener() {
        Broadcast.BroadcastMsg.Instance.ReleaseListener<object>(((ushort)MsgErrorBaseIDDefine.BASE_EVENT_PLAYER_GETINFO).ToString(), OnGunsGroupData);
        Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)MsgChatID.CHAT_RECE_CHAT_RECE_LEVEL_CHANGE).ToString(), ReceiveLevelChange);
        Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)MsgChatID.CHAT_RECE_PLAYER_HONOR).ToString(), OnPlayerHonor);

        Broadcast.BroadcastMsg.Instance.ReleaseListener(PlayerMsg.LevelUp.ToString(), NotifyLevelUp);
        Broadcast.BroadcastMsg.Instance.ReleaseListener(PlayerMsg.LevelUpEnd.ToString(), NotifyLevelUpEnd);
        Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)MessageDefine.CHAT_RECE_GOT_GET_GOOD_ITEM).ToString(), OnGetGoodItem);
        Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)MessageDefine.CHAT_RECE_GET_ABLE_RECHARGE).ToString(), OnReceiveAbleRecharge);
        Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)MessageDefine.CHAT_RECE_GET_FIRST_RECHARGE_RECORD).ToString(), ShowFirstRechargeBtn);
        Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)MessageDefine.CHAT_RECE_GET_FIRST_RECHARGE_REWARD).ToString(), ReceiveGunReward);
        Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)MessageDefine.CHAT_RECE_GET_FIRST_RECHARGE_REWARD_RESULT).ToString(), ReceiveGunRewardResult);
        Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)MessageDefine.CHAT_RECE_THWART_DOUBLE_RESULT).ToString(), RefreshDiamondDouble);
        Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)MessageDefine.CHAT_RECE_UNLOCK_MISSION_MSG).ToString(), ReceiveUnlockMission);
        Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)MessageDefine.SINGLEMISSION_REWARD_RSP).ToString(), ReceiveMissionComplete);

        Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)MessageDefine.CHAT_RECEIVEGVGBEINVITED).ToString(), ReceiveGvGBeInvitedInfo);
        Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)MessageDefine.CHAT_RECEIVEGVGTEAMINFO).ToString(), ReceiveGvGTeamInfo);
        Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)MessageDefine.CHAT_RECEIVERAIDBEINVITED).ToString(), ReceiveRaidBeInvitedInfo);
        Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)MessageDefine.CHAT_RECEIVERAIDENTERTEAM).ToString(), ReceiveRaidEnterTeam);
        Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)MessageDefine.CHAT_RECEIVERAIDTEAMINFO).ToString(), ReceiveRaidTeamInfo);
        Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)MessageDefine.CHAT_RECEIVERAIDTEAMCHATMSG).ToString(), OnMsgChatTeam);
        Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)MessageDefine.CHAT_RECEIVERAIDKICKING).ToString(), OnReceiveRaidKicking);
        Broadcast.BroadcastMsg.Instance.ReleaseListener<object>(((ushort)MessageDefine.EVENT_GET_CHECK_LANDING_PRIZE).ToString(), OnGetCheckLandingPrize);

        Broadcast.BroadcastMsg.Instance.ReleaseListener<object>(((ushort)MessageDefine.EVENT_GET_TASK_SCORE).ToString(), OnGetTaskScore);
        Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)MessageDefine.CHAT_RECE_RAID_PROPAGANDA).ToString(), OnReceiveRaidPropaganda);
        Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)MessageDefine.CHAT_RECE_GET_CARD_BUFF).ToString(), OnReceiveCardBuffRefresh);
    }
    #endregion
    #region Update
    /// <summary>
    /// The base update runs first, then the chat cooldown, then the mission-reward check, once per
    /// frame.
    /// </summary>
    public override void Update() {
        base.Update();
        ChatLogic();
        ShowMissionReward();
    }

    /// <summary>
    /// Example: after a send, 2 seconds at about 0.0167 s per frame reaches 0 after roughly 120
    /// frames. The clamp keeps the value from going negative between sends.
    /// </summary>
    private void ChatLogic() {
        _chatTiming -= Time.deltaTime;
        if (_chatTiming < 0) {
            _chatTiming = 0;
        }
    }

    /// <summary>
    /// Returns false and queues a "too frequent" notice while the cooldown is running. Otherwise it
    /// creates a NetSendRaidChat with the text and restarts the 2-second cooldown. Example: a send
    /// at t=0 and another at t=1.5 is refused; a send at t=2.1 goes through.
    /// </summary>
    public bool ReqRaidSendChat(string val) {
        if (_chatTiming > 0) {
            InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINQUALIFYING_SEND_CHAT_FREQUENTLY));
            return false;
        }
        new NetSendRaidChat(val);
        _chatTiming = 2f;
        return true;
    }

    /// <summary>
    /// Forwards the event key as a string to NetSendGunsGroupData. The next two handlers do the
    /// same for their own requests.
    /// </summary>
    private void OnGunsGroupData(object key) {
        new NetSendGunsGroupData(key.ToString());
    }
    
    private void OnGetCheckLandingPrize(object key) {
        new NetSendGetCheckLandingPrize(key.ToString());
    }

    private void OnGetTaskScore(object key) {
        new NetSendGetTaskScore(key.ToString());
    }

    /// <summary>
    /// Fills the sender's level, icon and name from the raid team list. The message is stored only
    /// when its UserId matches a team member. The trim and the refresh broadcast run either way.
    /// </summary>
    private void OnMsgChatTeam(MsgBase msg) {
        MsgReceiveRaidChatTeam msgChat = (MsgReceiveRaidChatTeam)msg;

        List<PlayerData> team = GameProData.Inst().playerDataRaidList;
        foreach (var member in team) {
            if (member.id == msgChat.UserId) {
                msgChat.level = member.lv;
                msgChat.icon = member.icon;
                msgChat.name = member.name;
                Chats.Add(msgChat);
                break;
            }
        }

        // Example: with 10 entries stored, an 11th makes the count 11, which is over 10, so index
        // 0, the oldest, is removed.
        if (Chats.Count > MaxRaidChatLength) {
            Chats.RemoveAt(0);
        }

        Broadcast.BroadcastMsg.Instance.Broadcast(TQMsg.TQUpdateRoomChat.ToString());
    }

    #endregion advance
    #region 单人关卡奖励店
    /// <summary>
    /// Needs three things at once: a successful mission response, the MainMenu scene and a finished
    /// level-up sequence. Both flags are cleared before the window opens, so the reward shows only
    /// once per success.
    /// </summary>
    private void ShowMissionReward()
    {
        if (_showMisReward
            && Application.loadedLevelName == ("MainMenu")
            && levelUpend
            )
        {
            _showMisReward = false;
            levelUpend = false;
            
            // Raises the flag read through ShowEffect only when the mission was not already
            // finished. ShowUnLockEffect lowers it again.
            if(!singleComplete)_showEffect = true;
            UIManager.GetInstance().ShowWindow(HudType.WinSingleMission, null);
            List<int> itemIdList = new List<int>();
            List<int> numList = new List<int>();

            // Reward slots come from CombatModeBOT.CurMap, not CurAiMap. Only slots with a
            // positive count are kept, and the item and count lists stay aligned by index.
            // Example: num1=5, num2=0, num3=2 gives items [item1, item3] and counts [5, 2].
            Aimap map = Combat.Game.CombatModeBOT.CurMap;
            if(map.num1 > 0)
            {
                itemIdList.Add(map.item1);
                numList.Add(map.num1);
            }

            if (map.num2 > 0 )
            {
                itemIdList.Add(map.item2);
                numList.Add(map.num2);
            }

            if (map.num3 > 0)
            {
                itemIdList.Add(map.item3);
                numList.Add(map.num3);
            }
            // ShowPropReward receives a pair: 0 in slot 0, and in slot 1 an array of TipsUibase
            // whose num is set from the matching count.
            object[] obj = new object[2];
            obj[0] = 0;
            object[] props = new object[itemIdList.Count];
            for (int i = 0; i < props.Length; i++)
            {
                TipsUibase tip = new TipsUibase();
                EquipTool.GetTipsUIBaseByID(itemIdList[i], ref tip);
                tip.num = numList[i];
                props[i] = tip;
            }
            obj[1] = props;
            TipPropSubWin.ShowPropReward(obj, null);
            // Assigning the callback replaces any earlier one, so ShowUnLockEffect runs when the
            // full-screen tip closes.
            TipSystem.Inst.onCloseFullTip = new Callback(ShowUnLockEffect);
        }
    }

    /// <summary>
    /// Finds the open mission window and plays its effect, then clears _showEffect. It calls the
    /// window's ShowEffect whatever the flag's value.
    /// </summary>
    private void ShowUnLockEffect()
    {
        UIBaseWindow win = UIManager.GetInstance().GetGameWindow(HudType.WinSingleMission);
        WinSingleMission missionWin = win.GetComponent<WinSingleMission>();
        missionWin.ShowEffect();
        _showEffect = false;
    }

    /// <summary>
    /// Stores the unlocked mission id and whether the mission counts as finished, for the next
    /// reward display.
    /// </summary>
    private void ReceiveUnlockMission(MsgBase msg)
    {
        MsgReceiveUnlockMission msgMission = (MsgReceiveUnlockMission)msg;
        NewUnLockId = msgMission.MissionId;
        singleComplete = (msgMission.IsFinish == 0) ? false : true;
    }

    /// <summary>
    /// Only ErrorId 0 arms the reward display. ErrorId 1 (unknown mission) and 2 (not cleared) are
    /// ignored, as are any other values.
    /// </summary>
    private void ReceiveMissionComplete(MsgBase msg)
    {
        MsgReceiveSingleMissionComplete msgMission = (MsgReceiveSingleMissionComplete)msg;
        switch(msgMission.ErrorId)
        {
            case 0://解锁成功
                _showMisReward = true;
                break;
            case 1://关卡id不存在
                break;
            case 2://未通关
                break;
        }
    }
    #endregion

    #region 首冲枪

    /// <summary>
    /// Stores the server's hasRecord value. The bool broadcast is true for every state except 1.
    /// </summary>
    public void ShowFirstRechargeBtn(MsgBase msg)
    {
        MsgFirstRecharge msgFirst = (MsgFirstRecharge)msg;
        GameStaticData.FirstRechargeState = msgFirst.hasRecord;
        Broadcast.BroadcastMsg.Instance.Broadcast<bool>(HUD_ACTIVITY.FIRST_RECHARGE.ToString(), (GameStaticData.FirstRechargeState != 1));
    }

    /// <summary>
    /// Keeps the reward object and stamps it with the real time since startup at arrival.
    /// </summary>
    public void ReceiveGunReward(MsgBase msg)
    {
        MsgGetGunReward msgReward = (MsgGetGunReward)msg;
        GunReward = msgReward.reward;
        GunReward.GetTime = Time.realtimeSinceStartup;
    }

    #endregion

    #region Raid / GVG
    /// <summary>
    /// Keyed by the inviter's id, so a repeat invite from the same player replaces the earlier one
    /// instead of adding a second entry.
    /// </summary>
    private void ReceiveRaidBeInvitedInfo(MsgBase msg)
    {
        MsgRaidInvitationInfo tm = msg as MsgRaidInvitationInfo;
        RaidBeInviteList[tm.playerData.id] = tm;
        Broadcast.BroadcastMsg.Instance.Broadcast(TQMsg.TQUpdateBeInviteList.ToString());
    }

    /// <summary>
    /// Same keyed replace as the raid list, and the same refresh event, for GvG invites.
    /// </summary>
    private void ReceiveGvGBeInvitedInfo(MsgBase msg)
    {
        MsgGVGInvite tm = msg as MsgGVGInvite;
        GvGBeInviteList[tm.playerData.id] = tm;
        Broadcast.BroadcastMsg.Instance.Broadcast(TQMsg.TQUpdateBeInviteList.ToString());
    }

    /// <summary>
    /// Reads nothing from the message. When the player is not in a GvG battle, it opens the GvG
    /// waiting room, with WinGVG passed along, unless that window is already the current normal
    /// window.
    /// </summary>
    private void ReceiveGvGTeamInfo(MsgBase msg)
    {
        if (!GameProData.Inst().IsEnterGvGBattle)
        {
            bool flag = false;
            if (UIManager.GetInstance().curShownNormalWindow != null && UIManager.GetInstance().curShownNormalWindow.GetID==HudType.winWaitRoomGvG){
                flag = true;
            }
            if (!flag) UIManager.GetInstance().ShowWindow(HudType.winWaitRoomGvG, HudType.WinGVG, null);
        }
        
    }

    /// <summary>
    /// Acts only when teamState is 0 and the main menu is loaded. It does nothing while FightBefore
    /// or WinRaidTC is showing, or when WinRaidTeam is already open. Otherwise result 0 clears chat
    /// and the chosen chapter and opens the team window; result 1 shows a not-enough tip; other
    /// results do nothing.
    /// </summary>
    private void ReceiveRaidTeamInfo(MsgBase msg)
    {
        MsgReceiveRaidTeamInfo msgTeamInfo = (MsgReceiveRaidTeamInfo)msg;
        if (msgTeamInfo.teamState == 0 && Application.loadedLevelName == "MainMenu") {
            if (UIManager.GetInstance().curShownNormalWindow != null && (UIManager.GetInstance().curShownNormalWindow.GetID == HudType.FightBefore || UIManager.GetInstance().curShownNormalWindow.GetID==HudType.WinRaidTC)) {
                return;
            }
            bool flag = false;
            if (UIManager.GetInstance().curShownNormalWindow != null && UIManager.GetInstance().curShownNormalWindow.GetID== HudType.WinRaidTeam)
            {
                flag = true;
            }
            if (!flag) {
                if (msgTeamInfo.result == 0) {
                    Chats.Clear();
                    WinRaidTeam.currRaidChapter = null;
                    UIManager.GetInstance().ShowWindow(HudType.WinRaidTeam, null);
                }
                else if (msgTeamInfo.result == 1) {
                    TipExpand.AddTipMsg(this, TipType.DEFAULT, new object[] { LanguageManager.GetText("WIN_RAID_CHALLENGE_NOT_ENOUGH") });
                }
            }
        }
    }

    /// <summary>
    /// Maps errorId 1 to 6 to a queued notice each. 0 means success, and unknown codes stay silent.
    /// </summary>
    private void ReceiveRaidEnterTeam(MsgBase msg)
    {
        MsgRaidEnterTeam rTeam = (MsgRaidEnterTeam)msg;
        switch(rTeam.errorId)
        {
            case 0:
                break;
            case 1:
                InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.FIGHT_TIP_RAID_EnterTeam_1));
                break;
            case 2:
                InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.FIGHT_TIP_RAID_EnterTeam_2));
                break;
            case 3:
                InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.FIGHT_TIP_RAID_EnterTeam_3));
                break;
            case 4:
                InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.FIGHT_TIP_RAID_EnterTeam_4));
                break;
            case 5:
                InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.FIGHT_TIP_RAID_EnterTeam_5));
                break;
            case 6:
                InfoQueue.I.Enqueue(LanguageManager.GetText("WIN_RAID_CHALLENGE_NOT_ENOUGH"));
                break;
        }
    }

    /// <summary>
    /// Clears the raid team and the chosen chapter and level before reading the message, so the
    /// reset happens for every value. The notice appears only when isKicking is 1.
    /// </summary>
    private void OnReceiveRaidKicking(MsgBase msg)
    {
        GameProData.Inst().playerDataRaidList.Clear();
        WinRaidTeam.currRaidChapter = null;
        WinRaidTeam.mRaidLevelId = 0;
        MsgRaidKicking kTeam = (MsgRaidKicking)msg;
        if (kTeam.isKicking == 1) {
            InfoQueue.I.Enqueue(LanguageManager.GetText("PROXYPLAYER_TIP_1"));
        }
    }

    #region 跨服战吹牛
    /// <summary>
    /// A message of another type, or a result code not listed, is ignored. The not-enough-diamond
    /// case also opens the diamond-insufficient prompt.
    /// </summary>
    private void OnReceiveRaidPropaganda(MsgBase msg) {
        var temp = msg as MsgRaidPropaganda;
        if (temp != null) {
            if (temp.Result == (int)Common.ErrorCode.LESS_TIMEOUT) {
                InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINNEWCHAT_TIP_ERROR_1));
            }
            else if (temp.Result == (int)Common.ErrorCode.MORE_NEED_WAIT) {
                InfoQueue.I.Enqueue(String.Format(LanguageManager.GetText("WINNEWCHAT_TIP_ERROR_9"), temp.coolTime));
            }
            else if (temp.Result == (int)Common.ErrorCode.BLOW_LIMIT) {
                // The formatted notice includes the chat level limit held by ChatSendPart.
                InfoQueue.I.Enqueue(String.Format(LanguageManager.GetText(LanguageKey.WINNEWCHAT_TIP_ERROR_3), NewChat.part.ChatSendPart.mChatLevelLimit));
            }
            else if (temp.Result == (int)Common.ErrorCode.NO_MECHANISM) {
                InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINNEWCHAT_TIP_ERROR_4));
            }
            else if (temp.Result == (int)Common.ErrorCode.NO_WORD_DIAMOND) {
                InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINNEWCHAT_TIP_ISNOTENOUGH_DIAMOND));
                GameProData.Inst().ShowDiamondInsufficient(string.Empty);
            }
        }
    }
    #endregion

    #region 卡片Buff
    /// <summary>
    /// Swaps in the message's list reference. A message of another type leaves the old list in
    /// place.
    /// </summary>
    private void OnReceiveCardBuffRefresh(MsgBase msg) {
        MsgCardBuffRefresh temp = msg as MsgCardBuffRefresh;
        if (temp != null) {
            cardBufflist = temp.cardList;
        }
    }
    #endregion
    #endregion

    #region 界面关闭
    /// <summary>
    /// Empties the raid invites, then posts NET_MSG_RECEIVE_NONE to ReceiveNotify.
    /// ClearGvGBeInviteList does the same for GvG.
    /// </summary>
    public void ClearRaidBeInviteList() {
        RaidBeInviteList.Clear();
        ReceiveNotify.AddMessage(((ushort)NetWorkCommand.NET_MSG_RECEIVE_NONE));
    }

    public void ClearGvGBeInviteList() {
        GvGBeInviteList.Clear();
        ReceiveNotify.AddMessage(((ushort)NetWorkCommand.NET_MSG_RECEIVE_NONE));
    }
    #endregion


    #region 收到FF消息
    /// <summary>
    /// On result 0, builds a one-entry reward map, skipping item ids 0 and -1, so Common.TipReward
    /// may get an empty map. It then drops GunReward and broadcasts success. Results 1 to 3 queue a
    /// notice; other values do nothing.
    /// </summary>
    private void ReceiveGunRewardResult(MsgBase msg)
    {
        MsgGetGunRewardResult msgResult = (MsgGetGunRewardResult)msg;
        if (msgResult.result == 0)
        {
            Dictionary<int, int> dic = new Dictionary<int, int>();
            if (GunReward.itemId != 0 && GunReward.itemId != -1)
            {
                dic.Add(GunReward.itemId, GunReward.itemNum);
            }
            Common.TipReward(dic, 0);
            GunReward = null;
            Broadcast.BroadcastMsg.Instance.Broadcast(PlayerMsg.GetRewardGunSuc.ToString());
        }
        else if (msgResult.result == 1)
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINQUALIFYING_TEAM_UNKNOW_ERROR));
        }
        else if (msgResult.result == 2)
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINQUALIFYING_LESS_TIMEOUT));
        }
        else if (msgResult.result == 3)
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINQUALIFYING_HAS_GETED));
        }

    }

    /// <summary>
    /// Stores the level data and raises LevelUp, which NotifyLevelUp is subscribed to.
    /// </summary>
    private void ReceiveLevelChange(MsgBase msg)
    {
        _playerInfo = (MsgPlayerLevelAndExp)msg;
        Broadcast.BroadcastMsg.Instance.Broadcast(PlayerMsg.LevelUp.ToString());
    }

    /// <summary>
    /// Builds a marquee line for another player's item gain. When the item's display name equals
    /// the literal diamond name, the raw count goes into the diamond text. Otherwise the name is
    /// colored by quality and the count is formatted by ParseDataToTimes using weaponsoft.
    /// </summary>
    private void OnGetGoodItem(MsgBase msg)
    {
        MsgReceiveGetGoodItem msgReceive = (MsgReceiveGetGoodItem)msg;
        Uibase uibase = new Uibase();
        EquipTool.GetUIBaseByID(msgReceive.weaponId, ref uibase);

        string wpnName = GameStaticData.GetNormalName(msgReceive.playerName);
        string strInfo = string.Empty;
        if (uibase.name.Equals("钻石"))
        {
            strInfo = string.Format(LanguageManager.GetText(LanguageKey.MAIN_MARQUEE_SHOOTING_GET_REWARD_DIAMOND), wpnName, msgReceive.num, uibase.name);
        }
        else
        {
            strInfo = string.Format(LanguageManager.GetText(LanguageKey.MAIN_MARQUEE_SHOOTING_GET_REWARD), wpnName,
                UITools.ChangeLblTextRGB(uibase.quality, uibase.name), UITools.ParseDataToTimes(msgReceive.num, uibase.weaponsoft));
        }
        
        // Sent to the global marquee under the shopping host with the built text.
        Broadcast.BroadcastMsg.Instance.Broadcast(MarqueeMsg.Add.ToString(), (int)MarqueeType.Global, (int)MarqueeHost.SHOPPING_GET_ITEM, strInfo);
    }

    /// <summary>
    /// Writes the new honor value onto the local player, then tells HUD listeners to refresh it.
    /// </summary>
    private void OnPlayerHonor(MsgBase msg) {
        MsgPlayerHonor msgPlr = (MsgPlayerHonor)msg;
        GameProData.Inst().player.me.honor = msgPlr.HonorValue;
        Broadcast.BroadcastMsg.Instance.Broadcast(MSG_HUD.UPDATE_HONOR_DATA.ToString());
    }

    /// <summary>
    /// Needs pending data, a positive LevelChange and the main menu. If the scene does not match,
    /// _playerInfo is kept, so a later LevelUp broadcast can still show it. Once shown, it is
    /// consumed by setting it to null.
    /// </summary>
    private void NotifyLevelUp()
    {
        if (_playerInfo != null && _playerInfo.LevelChange > 0 && Application.loadedLevelName == ("MainMenu"))
        {
            Debug.Log("NotifyLevelUp=="+_playerInfo.Level);
            GuideManager.Inst.guidePartManager.isLevelChangeStepEnd = true;
            TipExpand.AddTipMsg(this, TipType.LevelUpEffect, null);
            DataManagerEvaluation.Inst.GetLevelUp(_playerInfo.Level);
            _playerInfo = null;
        }
    }

    /// <summary>
    /// Supplies the level-up-finished flag that ShowMissionReward waits for.
    /// </summary>
    private void NotifyLevelUpEnd()
    {
        levelUpend = true;
    }

    #endregion

    #region 双倍相关
    public int ExchangeDiamondLevel
    {
        get { return _exchangeDiamondLevel; }
    }

    public bool AbleRecharge
    {
        get { return _ableRecharge; }
    }

    private void OnReceiveAbleRecharge(MsgBase msg)
    {
        MsgReceiveAbleRecharge msgReceive = (MsgReceiveAbleRecharge)msg;
        _exchangeDiamondLevel = msgReceive.AbelLevel;
        _ableRecharge = msgReceive.AbleRecharge;
    }

    /// <summary>
    /// True only when recharge is allowed, the unlock level is not -1, and the player's level
    /// reaches it. Example: level 10 with the player at 9 gives false; with the player at 10 gives
    /// true; level -1 always gives false.
    /// </summary>
    public bool ShowRechargeAble()
    {
        bool flag = true;
        if (_ableRecharge)
        {
            if (_exchangeDiamondLevel != -1)
            {
                if (GameProData.Inst().player.me.level < _exchangeDiamondLevel)
                {
                    flag = false;
                }
            }
            else
            {
                flag = false;
            }
        }
        else
        {
            flag = false;
        }
        return flag;
    }

    private string CheckDoubleURL {
        get { return VersionParameter.getPayDetailByUid; }
    }

    public bool HasExchangeDouble(int itemId)
    {
        return (ExchangeDiamondDouble.Contains(itemId));
    }

    /// <summary>
    /// Adds the id and broadcasts a refresh only the first time. Repeat calls for the same id
    /// change nothing.
    /// </summary>
    public void SetExchangeDouble(int itemId)
    {
        if (!ExchangeDiamondDouble.Contains(itemId))
        {
            ExchangeDiamondDouble.Add(itemId);
            Broadcast.BroadcastMsg.Instance.Broadcast(ExchangediamondPanel.RefreshDiamondItem);
        }
    }

    public void ClearExchangeDouble()
    {
        ExchangeDiamondDouble.Clear();
    }

    /// <summary>
    /// Ignores the message contents and requests the double-exchange list over HTTP. The channel id
    /// goes both in the query string and in the body.
    /// </summary>
    public void RefreshDiamondDouble(MsgBase msg)
    {
        string url = CheckDoubleURL + "?channelid=" + PhonePlatformEvent.channel;

        MELVILIX.Net.HttpRequest request = new MELVILIX.Net.HttpRequest(url);
        request.onReadDataComplected = RefreshDiamondDoubleCallback;

        // The 1970-based timestamp divided by 10,000,000. The same value is sent as time and used
        // to build key.
        long time = DateHandle.GetLongTimeStamp1970() / 10000000;

        // key is the MD5 of the time text followed by a fixed suffix, so it changes with every
        // time value.
        string md5 = time + "SIGN_SALT_PLACEHOLDER";
        md5 = Crypt.MD5Encrypt(md5);

        Hashtable json = new Hashtable();
        json.Add("uid", GameProData.Inst().player.me.playerID);
        json.Add("idServer", AppStart.AppStartManager.Inst.remote.curRemote.id);
        json.Add("time", time);
        json.Add("key", md5);
        json.Add("channelid", PhonePlatformEvent.channel);

        string data = json.toJson();
        request.BeginCreateRequest(data, true, false);
    }

    /// <summary>
    /// Clears the existing double flags before storing and broadcasting the new bytes, so only data
    /// from this response remains.
    /// </summary>
    private void RefreshDiamondDoubleCallback(byte[] data)
    {
        ClearExchangeDouble();
        ReceDoubleData = data;
        string receData = System.Text.Encoding.UTF8.GetString(data);
        Broadcast.BroadcastMsg.Instance.Broadcast<byte[]>(HUD_ACTIVITY.FIRST_RECHARGE_REFRESH.ToString(),data);
    }

    #endregion

    #region 活动石油开启
    /// <summary>
    /// Public and static, so callers can replace it before ActivitySendRewards reads it.
    /// </summary>
    public static string SendRewardsUrl = "http://203.0.113.10:8008/api/sendRewards";

    /// <summary>
    /// Posts the player id as uid and the current server id as sid, as JSON, to SendRewardsUrl. The
    /// reply goes to OnReceiveFinish.
    /// </summary>
    public void ActivitySendRewards()
    {
        string url = SendRewardsUrl;
        Debug.LogError("url----------" + url);

        MELVILIX.Net.HttpRequest request = new MELVILIX.Net.HttpRequest(url);
        request.onReadDataComplected = OnReceiveFinish;

        Hashtable ht = new Hashtable();
        ht.Add("uid", GameProData.Inst().player.me.playerID);
        ht.Add("sid", AppStart.AppStartManager.Inst.remote.curRemote.id);

        string data = ht.toJson();
        Debug.Log("t," + ht.toJson() + "," + ht.toJson().Replace("\\n", "\n").Replace("\\t", "\t"));
        request.BeginCreateRequest(data, true, true);
    }

    /// <summary>
    /// Only logs when bytes arrive. The content is not read.
    /// </summary>
    private void OnReceiveFinish(byte[] data)
    {
        if (data != null)
        {
            Debug.Log("OnReceiveFinish");
        }
    }
    #endregion
}
