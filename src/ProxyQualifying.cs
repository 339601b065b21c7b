/*
 * Client-side state and message handling for a team-based qualifying mode, driven by network
 * messages that arrive through BroadcastMsg. AddListener maps each NetMsg id, turned into its
 * decimal string, to a handler. Most handlers store the incoming message in a public field or
 * collection and then rebroadcast a WinQualifyingRoomMsg or MSG_HUD key so that open windows
 * refresh from that shared state. Update runs once per frame and advances the invite states plus
 * three countdowns: the ready timer, the chat cooldown and the escape-punish timer. The lazily
 * created singleton is reset to null in End, so the next access to Instance builds a fresh object
 * with empty state.
 */
using System.Collections.Generic;
using UnityEngine;
using Broadcast;
using CSUI.Core;

/// <summary>
/// Derives from ProxyBase, whose AddListener, ReleaseListener, Update and End overrides are the
/// hooks this class relies on.
/// </summary>
public class ProxyQualifying : ProxyBase
{
    #region init
    /// <summary>
    /// Backing field for Instance; it is null until the first get, and again after End.
    /// </summary>
    static ProxyQualifying _instance;

    /// <summary>
    /// Passes ProxyType.ProxyQualifying to the base constructor; the Instance getter calls this
    /// only when _instance is null.
    /// </summary>
    public ProxyQualifying()
        : base(ProxyType.ProxyQualifying)
    {
    }

    public static ProxyQualifying Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new ProxyQualifying();
            }
            return _instance;
        }

        // End assigns null here, so later reads of Instance start over with new, empty collections
        // instead of the old team state.
        set
        {
            _instance = value;
        }
    }

    /// <summary>
    /// Set to true only in OnMsgQualifyingEnterFight; nothing in this class sets it back to false.
    /// </summary>
    public bool StartGame;
    /// <summary>
    /// Current team snapshot, or null when the local player has no team; leaving, removal of the
    /// local player and a successful escape cancel all null it, and its ModeId is compared when the
    /// next snapshot arrives.
    /// </summary>
    public MsgGetTeamQualifyingData MsgGetTeamQualifyingData;
    public MsgQualifyingScoreData QualifyingScoreData;
    public MsgQualifyingGameData MsgQualifyingGameData;
    public MsgReceiveQualifyingWeekHonorData MsgQualifyingWeekHonorData;
    /// <summary>
    /// Last ready-countdown message; its DownCountSecond seeds QualifyingReadyTiming below.
    /// </summary>
    public MsgQualifyingReadyTime MsgQualifyingReadyTime = null;
    /// <summary>
    /// Seconds remaining on the ready countdown; QualifyingReadyTimeLogic lowers it each frame only
    /// while the team state is 1, and clamps it at 0.
    /// </summary>
    public float QualifyingReadyTiming = 0;
    /// <summary>
    /// Non-null after the server sends the reconnect-reenter prompt; JudgeEscape and
    /// GotoQualifyingGame read it, and team data or a successful leave clear it.
    /// </summary>
    public MsgOfflineRemindEnterQualifyingGame MsgOfflineRemindEnterQualifyingGame = null;
    public MsgQualifyingEnterFight MsgQualifyingEnterFight;
    /// <summary>
    /// Last escape-time message; only its EscapeLeftTime is read, to seed PunishTiming.
    /// </summary>
    private MsgQualifyingEscapeTime _msgQualifyingEscapeTime;
    /// <summary>
    /// Seconds left on the escape penalty, counted down per frame by QualifyPunishTimeLogic and
    /// held at 0 once it runs out.
    /// </summary>
    public float PunishTiming = 0;
    public MsgQualifyingMatchInfo MsgQualifyingMatchInfo;
    public MsgQualifyingRankData MsgQualifyingRankData;

    /// <summary>
    /// Team members in ascending OrderId order after every join or rebuild; joins are matched by
    /// UserId, but the Find methods match QualifyMemberData.PlayerId.
    /// </summary>
    public List<MsgAddMatchQualifyingData> MsgTeamMemberList = new List<MsgAddMatchQualifyingData>();
    /// <summary>
    /// Keyed by QualifyMemberData.PlayerId; each new message for a player replaces the previous
    /// one.
    /// </summary>
    public Dictionary<int, MsgGetQualifyingInviteData> MsgGetQualifyingInviteDatas = new Dictionary<int, MsgGetQualifyingInviteData>();

    /// <summary>
    /// Chat history cap; once Chats grows past this count the oldest entry is dropped.
    /// </summary>
    public int MaxQualifyingChatLength = 10;
    public List<MsgReceiveQualifyingChatTeam> Chats = new List<MsgReceiveQualifyingChatTeam>();

    /// <summary>
    /// Latest state message per player, keyed by the message's UserId; later messages overwrite
    /// earlier ones.
    /// </summary>
    public Dictionary<int, MsgQualifyingPlayerState> MsgQualifyingPlayerStates = new Dictionary<int,MsgQualifyingPlayerState>();

    /// <summary>
    /// Invite-to-battle state per player id; Update ticks every entry, and ReleaseListener empties
    /// it.
    /// </summary>
    Dictionary<int, InviteFriendState> _inviteToBattleDic = new Dictionary<int, InviteFriendState>();
    #endregion
    /// <summary>
    /// Base cleanup runs before the singleton reference is dropped, so the base class still sees a
    /// live Instance during its End.
    /// </summary>
    public override void End()
    {
        
        base.End();
        Instance = null;
    }

    /// <summary>
    /// Every key is the message id cast to ushort and printed as a decimal string, and
    /// ReleaseListener must pass the same key with the same method group, or a handler stays
    /// registered after release.
    /// </summary>
    public override void AddListener()
    {
        // The only registration typed on object rather than MsgBase; its handler forwards the
        // payload's string form as a friend request.
        BroadcastMsg.Instance.AddListener<object>(((ushort)NetMsg.MSG_SEND_ADD_FRIEND_LIST).ToString(), OnApplyAddsFriendOther);
        
        //增加等待房间玩家
        BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)NetMsg.MSG_REVEIVE_ADD_MATCH_QUALFING).ToString(), OnMsgWaitRoomMemberJoinReq);
        //移除等待房间玩家
        BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)NetMsg.MSG_REVEIVE_REMOVE_MATCH_QUALFING).ToString(), OnMsgWaitRoomMemberJoinRemove);
        //决斗场邀约数据
        BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)NetMsg.MSG_REVEIVE_QUALFING_INVITE_MEMBER).ToString(), OnMsgGetQualifyingInviteData);

        //玩家准备战斗
        BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)NetMsg.MSG_RECEIVE_READY).ToString(), OnMsgReadyFight);
        //玩家取消战斗
        BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)NetMsg.MSG_RECEIVE_CANCEL_READY).ToString(), OnMsgCancelReadyFight);
        //玩家发布聊天信息
        BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)NetMsg.MSG_RECEIVE_QUALIFYING_CHAT_TEAM).ToString(), OnMsgChatTeam);
        //创建决斗场 双排小队数据
        BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)NetMsg.MSG_GET_TEAM_QUALIFYING_DATA).ToString(), OnMsgGetTeamQualifyingData);

        #region 双排小队系统
        //创建小队
        BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)NetMsg.MSG_RECEIVE_CREATE_QUALIFYING).ToString(), OnMsgCreateTeam);
        //离开小队
        BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)NetMsg.MSG_RECEIVE_LEAVE_QUALIFYING).ToString(), OnMsgLeftTeam);
        //踢人
        BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)NetMsg.MSG_RECEIVE_KICK_QUALIFYING).ToString(), OnMsgKickTeam);
        //准备
        BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)NetMsg.MSG_RECEIVE_READY_QUALIFYING).ToString(), OnMsgPlayerReady);
        //取消准备
        BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)NetMsg.MSG_RECEIVE_CANCEL_READY_QUALIFYING).ToString(), OnMsgCanCelReadyTeam);
        //匹配
        BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)NetMsg.MSG_RECEIVE_QUALIFYING_MATCH).ToString(), OnMsgMatchTeam);
        //取消匹配
        BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)NetMsg.MSG_RECEIVE_CANCEL_QUALIFYING_MATCH).ToString(), OnMsgQualifyCancleMatch);
        //聊天
        BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)NetMsg.MSG_RECEIVE_CHAT_QUALIFYING_TEAM).ToString(), OnMsgPlayerChat);
        //邀请
        BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)NetMsg.MSG_RECEIVE_INVITE_QUALIFYING_TEAM).ToString(), OnMsgInviteTeam);
        //回应邀请
        BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)NetMsg.MSG_RECEIVE_ACCEPTED_INVITE_QUALIFYING_TEAM).ToString(), OnMsgAcceptedInviteTeam);

        //双排积分数据
        BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)NetMsg.MSG_QUALIFYING_SCORE_DATA).ToString(), OnMsgQualifyingScoreData);
        //双排进战斗数据
        BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)NetMsg.MSG_QUALIFYING_GAME_DATA).ToString(), OnMsgQualifyingGameData);

        //双排邀约玩家状态
        BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)NetMsg.MSG_QUALIFYING_PLAYER_STATE).ToString(), OnMsgQualifyingPlayerState);
        // Registers the refused-invite handler, which moves that player's invite entry into the
        // ReadTime state.
        BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)NetMsg.MSG_QUALIFYING_BE_REFUSED_INVITE).ToString(), OnMsgQualifyingBeRefusedInvite);

        //玩家随机迎击倒数时间
        BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)NetMsg.MSG_QUALIFYING_READY_TIME).ToString(), OnMsgQualifyingReadyTime);

        // Registers the handler that stores the reconnect prompt, which JudgeEscape checks before
        // offering the reenter dialog.
        BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)NetMsg.MSG_OFFLINE_REMIND_ENTER_QUALIFYING_GAME).ToString(), OnMsgOfflineRemindEnterQualifyingGame);

        //双排进战斗数据
        BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)NetMsg.MSG_QUALIFYING_ENTER_FIGHT).ToString(), OnMsgQualifyingEnterFight);

        //玩家逃跑取消匹配
        BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)NetMsg.MSG_QUALIFYING_CANCEL_MATCH).ToString(), OnMsgQualifyingCancelMatch);
        //玩家逃跑时间
        BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)NetMsg.MSG_QUALIFYING_ESCAPE_TIME).ToString(), OnMsgQualifyingEscapeTime);
        //玩家双排匹配信息
        BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)NetMsg.MSG_QUALIFYING_MATCH_INFO).ToString(), OnMsgQualifyingMatchInfo);

        // Registers the match-timeout handler, which offers a dialog whose confirm button sends a
        // new match request.
        BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)NetMsg.MSG_QUALIFYING_MATCH_TIME_OUT).ToString(), OnMsgQualifyingMatchTimeOut);
      
        //排位赛排名数据
        BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)NetMsg.MSG_GET_QUALIFYING_RANK_DATA).ToString(), OnQualifyingRankData);
        // Registers the weekly honor handler, which stores the message and asks the room UI to
        // refresh.
        BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)NetMsg.MSG_QUALIFYING_WEEK_HONOR_DATA).ToString(), OnMsgQualifyingWeekHonorData);
        #endregion

    }

    /// <summary>
    /// Mirrors AddListener entry by entry; the generic argument must match too, since the
    /// friend-list key was added with object.
    /// </summary>
    public override void ReleaseListener()
    {

        // Released with the object type argument to match the object-typed AddListener call.
        BroadcastMsg.Instance.ReleaseListener<object>(((ushort)NetMsg.MSG_SEND_ADD_FRIEND_LIST).ToString(), OnApplyAddsFriendOther);
        //增加等待房间玩家
        BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)NetMsg.MSG_REVEIVE_ADD_MATCH_QUALFING).ToString(), OnMsgWaitRoomMemberJoinReq);

        //移除等待房间玩家
        BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)NetMsg.MSG_REVEIVE_REMOVE_MATCH_QUALFING).ToString(), OnMsgWaitRoomMemberJoinRemove);

        //决斗场邀约数据
        BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)NetMsg.MSG_REVEIVE_QUALFING_INVITE_MEMBER).ToString(), OnMsgGetQualifyingInviteData);

        //玩家准备战斗
        BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)NetMsg.MSG_RECEIVE_READY).ToString(), OnMsgReadyFight);
        //玩家取消战斗
        BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)NetMsg.MSG_RECEIVE_CANCEL_READY).ToString(), OnMsgCancelReadyFight);
        //玩家发布聊天信息
        BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)NetMsg.MSG_RECEIVE_QUALIFYING_CHAT_TEAM).ToString(), OnMsgChatTeam);
        //创建决斗场 双排小队数据
        BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)NetMsg.MSG_GET_TEAM_QUALIFYING_DATA).ToString(), OnMsgGetTeamQualifyingData);

        #region 双排小队系统
        //创建小队
        BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)NetMsg.MSG_RECEIVE_CREATE_QUALIFYING).ToString(), OnMsgCreateTeam);
        //离开小队
        BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)NetMsg.MSG_RECEIVE_LEAVE_QUALIFYING).ToString(), OnMsgLeftTeam);
        //踢人
        BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)NetMsg.MSG_RECEIVE_KICK_QUALIFYING).ToString(), OnMsgKickTeam);
        //准备
        BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)NetMsg.MSG_RECEIVE_READY_QUALIFYING).ToString(), OnMsgPlayerReady);
        //取消准备
        BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)NetMsg.MSG_RECEIVE_CANCEL_READY_QUALIFYING).ToString(), OnMsgCanCelReadyTeam);
        //匹配
        BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)NetMsg.MSG_RECEIVE_QUALIFYING_MATCH).ToString(), OnMsgMatchTeam);
        //取消匹配
        BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)NetMsg.MSG_RECEIVE_CANCEL_QUALIFYING_MATCH).ToString(), OnMsgQualifyCancleMatch);
        //聊天
        BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)NetMsg.MSG_RECEIVE_CHAT_QUALIFYING_TEAM).ToString(), OnMsgPlayerChat);
        //邀请
        BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)NetMsg.MSG_RECEIVE_INVITE_QUALIFYING_TEAM).ToString(), OnMsgInviteTeam);
        //回应邀请
        BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)NetMsg.MSG_RECEIVE_ACCEPTED_INVITE_QUALIFYING_TEAM).ToString(), OnMsgAcceptedInviteTeam);
        //双排积分数据
        BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)NetMsg.MSG_QUALIFYING_SCORE_DATA).ToString(), OnMsgQualifyingScoreData);
        //双排进战斗数据
        BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)NetMsg.MSG_QUALIFYING_GAME_DATA).ToString(), OnMsgQualifyingGameData);

        //双排邀约玩家状态
        BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)NetMsg.MSG_QUALIFYING_PLAYER_STATE).ToString(), OnMsgQualifyingPlayerState);
        // Pairs with the refused-invite registration in AddListener.
        BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)NetMsg.MSG_QUALIFYING_BE_REFUSED_INVITE).ToString(), OnMsgQualifyingBeRefusedInvite);

        //玩家随机迎击倒数时间
        BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)NetMsg.MSG_QUALIFYING_READY_TIME).ToString(), OnMsgQualifyingReadyTime);

        // Pairs with the reconnect-prompt registration in AddListener.
        BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)NetMsg.MSG_OFFLINE_REMIND_ENTER_QUALIFYING_GAME).ToString(), OnMsgOfflineRemindEnterQualifyingGame);


        //双排进战斗数据
        BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)NetMsg.MSG_QUALIFYING_ENTER_FIGHT).ToString(), OnMsgQualifyingEnterFight);

        //玩家逃跑取消匹配
        BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)NetMsg.MSG_QUALIFYING_CANCEL_MATCH).ToString(), OnMsgQualifyingCancelMatch);
        //玩家逃跑时间
        BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)NetMsg.MSG_QUALIFYING_ESCAPE_TIME).ToString(), OnMsgQualifyingEscapeTime);
        //玩家双排匹配信息
        BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)NetMsg.MSG_QUALIFYING_MATCH_INFO).ToString(), OnMsgQualifyingMatchInfo);

        // Pairs with the match-timeout registration in AddListener.
        BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)NetMsg.MSG_QUALIFYING_MATCH_TIME_OUT).ToString(), OnMsgQualifyingMatchTimeOut);
        //排位赛排名数据
        BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)NetMsg.MSG_GET_QUALIFYING_RANK_DATA).ToString(), OnQualifyingRankData);
        // Pairs with the weekly honor registration in AddListener.
        BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)NetMsg.MSG_QUALIFYING_WEEK_HONOR_DATA).ToString(), OnMsgQualifyingWeekHonorData);
        #endregion


        // Only the invite states are cleared here; the member list, chats and stored messages stay
        // until End replaces the instance.
        _inviteToBattleDic.Clear();
    }

    /// <summary>
    /// Runs once per frame: the invite states tick first, then the ready countdown, the chat
    /// cooldown and the punish countdown, each driven by Time.deltaTime.
    /// </summary>
    public override void Update()
    {
        // A foreach over Dictionary.Values throws if keys are added or removed while it runs, so
        // nothing inside this loop may add or remove invite entries.
        foreach (InviteFriendState state in _inviteToBattleDic.Values)
        {
            state.Update();
        }
        QualifyingReadyTimeLogic();

        ChatLogic();

        //惩罚逃跑离队倒计时
        QualifyPunishTimeLogic();
    }

    /// <summary>
    /// Linear scan by QualifyMemberData.PlayerId; returns the first match, or null when the player
    /// is not in the team or the list is empty.
    /// </summary>
    public MsgAddMatchQualifyingData FindQualifyTeamMemberData(int playerId)
    {
        MsgAddMatchQualifyingData result = null;
        foreach (MsgAddMatchQualifyingData md in MsgTeamMemberList)
        {
            if (md.QualifyMemberData.PlayerId == playerId)
            {
                result = md;
                break;
            }
        }
        return result;
    }

    /// <summary>
    /// Same scan keyed on OrderId; because the list is sorted by OrderId, the first match is also
    /// the lowest-indexed entry with that slot.
    /// </summary>
    public MsgAddMatchQualifyingData FindQualifyTemMemberDataByOrderId(int orderId)
    {
        MsgAddMatchQualifyingData result = null;
        foreach (MsgAddMatchQualifyingData md in MsgTeamMemberList)
        {
            if (md.QualifyMemberData.OrderId == orderId)
            {
                result = md;
                break;
            }
        }
        return result;
    }

    /// <summary>
    /// Bubble sort ascending by OrderId; the strict greater-than check keeps equal OrderIds in
    /// their current order. Example: orders 3,1,2 become 1,3,2 and then 1,2,3 in the first pass,
    /// and later passes make no swaps.
    /// </summary>
    void SortQualifyTeamMemberData()
    {
        for (int num = 0; num < MsgTeamMemberList.Count; num++)
        {
            for (int k = 0; k < (MsgTeamMemberList.Count - num - 1); k++)
            {
                if (MsgTeamMemberList[k].QualifyMemberData.OrderId > MsgTeamMemberList[k + 1].QualifyMemberData.OrderId)
                {
                    MsgAddMatchQualifyingData teamMember = MsgTeamMemberList[k];
                    MsgTeamMemberList[k] = MsgTeamMemberList[k + 1];
                    MsgTeamMemberList[k + 1] = teamMember;
                }
            }
        }
    }

    /// <summary>
    /// Forwards the payload's string form to NetSendApplyAddsFriendOther; a null key would throw at
    /// ToString.
    /// </summary>
    void OnApplyAddsFriendOther(object key)
    {
        new NetSendApplyAddsFriendOther(key.ToString());
    }
    #region Broadcast Net Msg
    //玩家进入邀请
    void OnMsgWaitRoomMemberJoinReq(MsgBase msg)
    {
        // The payload is expected to be MsgAddMatchQualifyingData; the lines below read its UserId
        // and QualifyMemberData directly.
        MsgAddMatchQualifyingData invite = msg as MsgAddMatchQualifyingData;

        bool isExit = false;

        // Upsert by UserId: an existing entry is replaced in place, so a repeated join message
        // updates the member instead of adding a duplicate.
        for (int i = 0; i < MsgTeamMemberList.Count; ++i)
        {
            if (MsgTeamMemberList[i].UserId == invite.UserId)
            {
                MsgTeamMemberList[i] = invite;
                isExit = true;
                break;
            }
        }
        if (isExit == false)
        {
            MsgTeamMemberList.Add(invite);
        }
        // Sorting must happen before JudgeTeamMemberList and the UI broadcast so that windows read
        // members in OrderId order.
        SortQualifyTeamMemberData();
        JudgeTeamMemberList();

        //更新玩家模型
        Broadcast.BroadcastMsg.Instance.Broadcast<int>(WinQualifyingRoomMsg.UpdateQualifyRoomOneItem.ToString(), invite.QualifyMemberData.PlayerId);
        // Flags the qualifying room HUD so its notification marker refreshes.
        ReceiveNotify.AddMessage((ushort)MSG_HUD.QUALIFYING_ROOM);
    }

    //玩家取消邀请
    void OnMsgWaitRoomMemberJoinRemove(MsgBase msg)
    {
        // The payload's playerID is compared with each member's UserId, the same field the join
        // handler matches on.
        MsgRemoveMatchQualifyingData invite = msg as MsgRemoveMatchQualifyingData;
        for (int i = 0; i < MsgTeamMemberList.Count; ++i)
        {
            if (MsgTeamMemberList[i].UserId == invite.playerID)
            {
                MsgTeamMemberList.RemoveAt(i);

                // When the removed member is the local player, the whole team state is dropped and
                // the room is redrawn in full; otherwise only that one member is removed from the
                // view.
                if (invite.playerID == GameProData.Inst().player.me.playerID)
                {
                    MsgTeamMemberList.Clear();
                    MsgGetTeamQualifyingData = null;
                    Chats.Clear();
                    Broadcast.BroadcastMsg.Instance.Broadcast(WinQualifyingRoomMsg.UpdateQualifyRoomAllItem.ToString());
                }
                else
                {
                    Broadcast.BroadcastMsg.Instance.Broadcast<int>(WinQualifyingRoomMsg.RemoveQualifyingRoomOneMember.ToString(), invite.playerID);
                }

                // Stops after the first match; the list was already changed by RemoveAt, so
                // continuing the loop would skip the element that shifted into slot i.
                break;
            }
        }
        // Runs even when no member matched, so the room window is still shown or hidden to fit the
        // current list.
        JudgeTeamMemberList();
        ReceiveNotify.AddMessage((ushort)MSG_HUD.QUALIFYING_ROOM);
    }



    //决斗场邀约数据
    void OnMsgGetQualifyingInviteData(MsgBase msg)
    {
        // The payload is expected to be MsgGetQualifyingInviteData and is keyed by
        // QualifyMemberData.PlayerId.
        MsgGetQualifyingInviteData invite = msg as MsgGetQualifyingInviteData;

        // The auto-operate broadcast fires for a player seen here for the first time, or when a
        // known player's state is 0; an update with any other state only replaces the stored
        // entry.
        bool isFirst = false;

        if (!MsgGetQualifyingInviteDatas.ContainsKey(invite.QualifyMemberData.PlayerId))
        {
            isFirst = true;
        }
        else if (invite.QualifyMemberData.State == 0)
        {
            isFirst = true;
        }

        // Stored before broadcasting so listeners that react to QualifyingMemberAutoOperate read
        // the new entry.
        MsgGetQualifyingInviteDatas[invite.QualifyMemberData.PlayerId] = invite;
        if (isFirst)
        {
            Broadcast.BroadcastMsg.Instance.Broadcast<int>(WinQualifyingRoomMsg.QualifyingMemberAutoOperate.ToString(), invite.QualifyMemberData.PlayerId);
        }
        ReceiveNotify.AddMessage((ushort)MSG_HUD.QUALIFYING_ROOM);
    }

    /// <summary>
    /// Empties all invite entries and raises the qualifying room HUD notice so indicators fed by
    /// this dictionary update.
    /// </summary>
    public void ClearMsgGetQualifyingInviteDatas()
    {
        MsgGetQualifyingInviteDatas.Clear();
        ReceiveNotify.AddMessage((ushort)MSG_HUD.QUALIFYING_ROOM);
    }

    //玩家准备战斗
    void OnMsgReadyFight(MsgBase msg)
    {
        MsgReceiveReady msgReceiveReady = msg as MsgReceiveReady;
    }

    //玩家取消战斗
    void OnMsgCancelReadyFight(MsgBase msg)
    {
        MsgReceiveCancelReady msgReceiveCancelReady = msg as MsgReceiveCancelReady;
    }

    //玩家发布聊天信息
    void OnMsgChatTeam(MsgBase msg)
    {
        // The payload is expected to be MsgReceiveQualifyingChatTeam.
        MsgReceiveQualifyingChatTeam data = msg as MsgReceiveQualifyingChatTeam;
        Chats.Add(data);
        // Keeps at most MaxQualifyingChatLength entries: with the cap at 10, the eleventh message
        // pushes Chats to 11 and RemoveAt(0) drops the oldest, so the count goes back to 10.
        if (Chats.Count > MaxQualifyingChatLength)
        {
            Chats.RemoveAt(0);
        }
        Broadcast.BroadcastMsg.Instance.Broadcast(WinQualifyingRoomMsg.UpdateQualifyRoomChat.ToString());
    }

    //创建决斗场 双排小队数据
    void OnMsgGetTeamQualifyingData(MsgBase msg)
    {
        // Replaces the whole team snapshot: the member list is rebuilt from PersonDatas instead of
        // being merged with the old list.
        MsgGetTeamQualifyingData msgReceiveTeam = msg as MsgGetTeamQualifyingData;
        msgReceiveTeam.Debugggg();

        // The previous mode defaults to 0 with no prior snapshot. Example: a first snapshot with
        // ModeId 2 differs from 0 and triggers ChangeQualifyingMode, while a first snapshot with
        // ModeId 0 does not.
        int oldQualiMode = 0;
        if (MsgGetTeamQualifyingData != null)
        {
            oldQualiMode = MsgGetTeamQualifyingData.ModeId;
        }

        MsgGetTeamQualifyingData = msgReceiveTeam;

        MsgTeamMemberList.Clear();

        // UserId is set from PlayerId so that later join and remove messages, which match on
        // UserId, find these rebuilt entries.
        foreach (QualifyMemberData data in msgReceiveTeam.PersonDatas)
        {
            MsgAddMatchQualifyingData md = new MsgAddMatchQualifyingData();
            md.UserId = data.PlayerId;
            md.QualifyMemberData = data;
            MsgTeamMemberList.Add(md);
            Broadcast.BroadcastMsg.Instance.Broadcast<int>(WinQualifyingRoomMsg.UpdateQualifyingOperateDisplay.ToString(), data.PlayerId);
        }
        // Sorting runs once after all members are added, before any window reads the list.
        SortQualifyTeamMemberData();

        JudgeTeamMemberList();
        // A fresh snapshot clears the reconnect prompt, so JudgeEscape with conditionJudge true
        // will no longer show the reenter dialog.
        MsgOfflineRemindEnterQualifyingGame = null;
        Broadcast.BroadcastMsg.Instance.Broadcast(WinQualifyingRoomMsg.UpdateQualifyRoomAllItem.ToString());

        Broadcast.BroadcastMsg.Instance.Broadcast(WinQualifyingRoomMsg.UpdateQualifyingRoomState.ToString());

        // Reads the field just assigned, which is the new snapshot, and compares it with the mode
        // saved before replacement.
        if (oldQualiMode != MsgGetTeamQualifyingData.ModeId)
        {
            Broadcast.BroadcastMsg.Instance.Broadcast(WinQualifyingRoomMsg.ChangeQualifyingMode.ToString());
        }

        // Opens the qualifying root window only while the main menu window exists.
        if (UIManager.GetInstance().GetGameWindow(HudType.WinMainMenu) != null)
        {
            UIManager.GetInstance().ShowWindow(HudType.WinQulifyingRoot);
        }
        GameProData.Inst().FightMatchMode = FightMatchMode.QualifyingMode;//切换战斗模式为双排Query
    }

    //创建小队
    void OnMsgCreateTeam(MsgBase msg)
    {
        // ErrorId 0 only clears the chat history; the team data itself comes separately through
        // OnMsgGetTeamQualifyingData.
        MsgReveiveCreateQualyfingTeam result = msg as MsgReveiveCreateQualyfingTeam;
        if (result.ErrorId == 0)
        {
            Chats.Clear();
        }
        else
        {
            // Codes 1, 4, 5, 6 and 7 each queue a text; code 5 inserts
            // GameStaticData.EnterQualifyingLv into its text. Any other non-zero code shows
            // nothing but still reaches the fallback below.
            if (result.ErrorId == 1)
            {
                InfoQueue.I.Enqueue(LanguageManager.GetText("WINQUALIFYING_PROXY_TIP_1"));
            }
            else if (result.ErrorId == 4)
            {
                InfoQueue.I.Enqueue(LanguageManager.GetText("WINQUALIFYING_PROXY_TIP_2"));
            }
            else if (result.ErrorId == 5)
            {
                InfoQueue.I.Enqueue(string.Format(LanguageManager.GetText("WINQUALIFYING_PROXY_TIP_3"), GameStaticData.EnterQualifyingLv));
            }
            else if (result.ErrorId == 6)
            {
                InfoQueue.I.Enqueue(LanguageManager.GetText("WINQUALIFYING_PROXY_TIP_4"));
            }
            else if (result.ErrorId == 7)
            {
                InfoQueue.I.Enqueue(LanguageManager.GetText("WINQUALIFYING_PROXY_TIP_5"));
            }

            // On failure with no team snapshot, the lobby model is reactivated and reset and the
            // window stack steps back one window.
            if (MsgGetTeamQualifyingData == null)
            {
                if (UIModelManager.Instance != null)
                {
                    UIModelManager.Instance.SetModelActive(true);
                    UIModelManager.Instance.DefaultModel();
                }
                UIManager.GetInstance().ReturnWindow();
            }
        }
    }

    //离开小队
    void OnMsgLeftTeam(MsgBase msg)
    {
        // On success all team state is cleared before returning to the main menu, which also nulls
        // the reconnect prompt.
        MsgReceiveLeaveQualifyingLeftTeam result = msg as MsgReceiveLeaveQualifyingLeftTeam;
        if (result.ErrorId == 0)
        {
            MsgOfflineRemindEnterQualifyingGame = null;
             MsgTeamMemberList.Clear();
             MsgGetTeamQualifyingData = null;
             Chats.Clear();

            UIManager.GetInstance().ToMainMenu();
        }
        // Runs on success and on failure; with conditionJudge true it needs a non-null reconnect
        // prompt, so after a successful leave, which nulls it, no dialog appears.
        JudgeEscape(true);
    }

    /// <summary>
    /// Decides whether to show the reenter-or-leave dialog. isMatching is true only when the local
    /// player is in the member list with State 0, which suppresses the dialog. Otherwise it shows
    /// when a reconnect prompt is stored, or whenever conditionJudge is false. Example:
    /// conditionJudge false and the local player absent from the list gives the dialog.
    /// </summary>
    public void JudgeEscape(bool conditionJudge = true)
    {
        MsgAddMatchQualifyingData myPlayerMemberData = ProxyQualifying.Instance.FindQualifyTeamMemberData(GameProData.Inst().player.me.playerID);
        bool isMatching = false;
        if (myPlayerMemberData != null)
        {
            if (myPlayerMemberData.QualifyMemberData.State == 0)
            {
                isMatching = true;
            }

        }

        if (ProxyQualifying.Instance.MsgOfflineRemindEnterQualifyingGame != null || !conditionJudge)
        {
            if (!isMatching)
            {
                UIManager.GetInstance().HideWindow(HudType.WinActivityPicsPop);
                string dialog = LanguageManager.GetText("WINQUALIFYING_PROXY_TIP_7");
                // Confirm goes to GotoQualifyingGame and cancel to ExitQualifyingGame; the
                // activity popup is hidden first so the dialog is not shown behind it.
                TipExpand.AddTipMsg(this, TipType.DialogBox, new object[] { dialog }, GotoQualifyingGame, ExitQualifyingGame);
            }
        }
    }

    /// <summary>
    /// The team id comes from the reconnect prompt first, then from the current team snapshot, and
    /// is 0 if neither exists.
    /// </summary>
    public void GotoQualifyingGame(object obj)
    {
        int teamId = 0;
        if (ProxyQualifying.Instance.MsgOfflineRemindEnterQualifyingGame != null)
        {
            teamId = ProxyQualifying.Instance.MsgOfflineRemindEnterQualifyingGame.QualifyingTeamId;
        }
        else if (ProxyQualifying.Instance.MsgGetTeamQualifyingData != null)
        {
            teamId = ProxyQualifying.Instance.MsgGetTeamQualifyingData.QualifyTeamId;
        }
        HudManager.Instance.CloseHud(HudType.WinActivityPicsPop);
        new NetSendOfflineRemindSelectEnter(teamId);
    }

    /// <summary>
    /// Sends a leave request; the server's reply is handled in OnMsgLeftTeam.
    /// </summary>
    public void ExitQualifyingGame(object obj)
    {
        new NetSendLeaveQualifyingTeam();
    }

    //踢人
    void OnMsgKickTeam(MsgBase msg)
    {
        MsgReceiveKickQualifyingTeam result = msg as MsgReceiveKickQualifyingTeam;
        if (result.ErrorId == 0)
        {
        }
    }

    //准备
    void OnMsgPlayerReady(MsgBase msg)
    {
        MsgReceiveReadyQualifyingTeam result = msg as MsgReceiveReadyQualifyingTeam;

        // The ready reply is not inspected; the room is only told that the prepare operation has
        // finished.
        Broadcast.BroadcastMsg.Instance.Broadcast(WinQualifyingRoomMsg.QualifyRoomPrepareOperateOver.ToString());
    }

    //取消准备
    void OnMsgCanCelReadyTeam(MsgBase msg)
    {
        MsgReceiveCanCelReadyQualifyingTeam result = msg as MsgReceiveCanCelReadyQualifyingTeam;
        // Sends the same completion broadcast as the ready reply, so the room handles both replies
        // alike.
        Broadcast.BroadcastMsg.Instance.Broadcast(WinQualifyingRoomMsg.QualifyRoomPrepareOperateOver.ToString());
    }

    //匹配
    void OnMsgMatchTeam(MsgBase msg)
    {
        MsgReceiveQualifyingMatchTeam result = msg as MsgReceiveQualifyingMatchTeam;
        if (result.ErrorId == 0)
        {
        }
        else
        {
            // The text key is built from the code. Example: ErrorId 3 looks up
            // "WINQUALIFYING_PROXY_ERROR_3".
            string tip = LanguageManager.GetText("WINQUALIFYING_PROXY_ERROR_" + result.ErrorId);
            InfoQueue.I.Enqueue(tip);
        }
    }

    /// <summary>
    /// 双排是由匹配服回 而不是战斗服.。
    /// </summary>
    /// <param name="msg"></param>
    void OnMsgQualifyCancleMatch(MsgBase msg)
    {
        MsgQualifyingCancleMatchData result = msg as MsgQualifyingCancleMatchData;  
    }

    //聊天
    void OnMsgPlayerChat(MsgBase msg)
    {
        MsgReceiveChatQualifyingTeam result = msg as MsgReceiveChatQualifyingTeam;
    }

    //邀请
    void OnMsgInviteTeam(MsgBase msg)
    {
        MsgReceiveInviteQualifyingTeam result = msg as MsgReceiveInviteQualifyingTeam;
    }

    //回应邀请
    void OnMsgAcceptedInviteTeam(MsgBase msg)
    {
        // Codes 1 and 4 to 9 each map to a LanguageKey text, with code 5 inserting the required
        // level; 0, 2, 3 and codes above 9 queue nothing.
        MsgReceiveAcceptedInviteQualifyingTeam result = msg as MsgReceiveAcceptedInviteQualifyingTeam;
        if (result.ErrorId == 0)
        {
        }
        else if (result.ErrorId == 1)
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINQUALIFYING_INVITE_UNKNOWN));
        }
        else if (result.ErrorId == 4)
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINQUALIFYING_INVITE_EXIST));
        }
        else if (result.ErrorId == 5)
        {
            InfoQueue.I.Enqueue(string.Format(
                  LanguageManager.GetText(LanguageKey.WINQUALIFYING_INVITE_LEVEL_LOW),
                  GameStaticData.EnterQualifyingLv));
        }
        else if (result.ErrorId == 6)
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINQUALIFYING_INVITE_NO_TEAM));
        }
        else if (result.ErrorId == 7)
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINQUALIFYING_INVITE_FULL));
        }
        else if (result.ErrorId == 8)
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINQUALIFYING_INVITE_ROOM_STATE_ERROR));
        }
        else if (result.ErrorId == 9)
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINQUALIFYING_INIVTE_NO_GAME));
        }
    }

    /// <summary>
    /// 获取当前阶段分数
    /// </summary>
    /// <returns></returns>
    public int GetCurStageScore()
    {
        // Returns 0 until both the game data and the score data messages have arrived; after that
        // it returns Stage3Score from the score data.
        if (MsgQualifyingGameData == null || QualifyingScoreData == null)
        {
            return 0;
        }
        return QualifyingScoreData.Stage3Score;
    }


    /// <summary>
    /// 获取当前阶段场次
    /// </summary>
    /// <returns></returns>
    public int GetCurStageGameCount()
    {
        // Same guard as GetCurStageScore, returning Stage3Events once both messages are stored.
        if (MsgQualifyingGameData == null || QualifyingScoreData == null)
        {
            return 0;
        }
        return QualifyingScoreData.Stage3Events;
    }

    //双排积分数据
    void OnMsgQualifyingScoreData(MsgBase msg)
    {
        // Stores the new score data first, then refreshes the room and, when the main menu window
        // is open, the main-menu rank tip.
        QualifyingScoreData = msg as MsgQualifyingScoreData;
        Broadcast.BroadcastMsg.Instance.Broadcast(WinQualifyingRoomMsg.UpdateQualifyingScoreData.ToString());
        if (CSUI.Core.UIManager.GetInstance().GetGameWindow(HudType.WinMainMenu) != null)
        {
            UIMainDriver.Inst.HandleDuanTip();
        }
    }

    void OnMsgQualifyingWeekHonorData(MsgBase msg)
    {
        // Stores the new weekly honor data, then asks the room UI to refresh it.
        MsgQualifyingWeekHonorData = msg as MsgReceiveQualifyingWeekHonorData;
        Broadcast.BroadcastMsg.Instance.Broadcast(WinQualifyingRoomMsg.UpdateQualifingWeekHonorData.ToString());
    }

    //双排进战斗数据
    void OnMsgQualifyingGameData(MsgBase msg)
    {
        // The tip refresh needs both WinMainMenu.Instance and the main menu window to exist.
        MsgQualifyingGameData = msg as MsgQualifyingGameData;
        Broadcast.BroadcastMsg.Instance.Broadcast(WinQualifyingRoomMsg.UpdateQualifyingGameData.ToString());
        if (WinMainMenu.Instance != null && CSUI.Core.UIManager.GetInstance().GetGameWindow(HudType.WinMainMenu) != null)
        {
            WinMainMenu.Instance.HandleDuanTip();
        }
    }

    /// <summary>
    /// Does nothing unless both score and game data are present and a Dan matches the current
    /// score. Example: player id 1001 writes the level under the key "1001_" followed by
    /// Common.CurDuanKey.
    /// </summary>
    public void SetPlayerPrefsCurDuanKey()
    {
        if (MsgQualifyingGameData != null && QualifyingScoreData != null)
        {
            int level = 0;
            int score = ProxyQualifying.Instance.GetCurStageScore();
            Dan duan = XmlsManager.Inst.dan.GetDataByScore(score);
            if (duan != null)
            {
                level = duan.level;
                PlayerPrefs.SetInt(GameProData.Inst().player.me.playerID.ToString() + "_" + Common.CurDuanKey, level);
            }
        }
    }

    //双排邀约玩家状态
    void OnMsgQualifyingPlayerState(MsgBase msg)
    {
        // Stores the state per UserId and flags the invite-friend HUD so it redraws.
        MsgQualifyingPlayerState data = msg as MsgQualifyingPlayerState;
        MsgQualifyingPlayerStates[data.UserId] = data;
        ReceiveNotify.AddMessage((ushort)MSG_HUD.INVITE_FRIEND_TO_BATTLE);
    }

    //双排邀约玩家拒绝闯入
    void OnMsgQualifyingBeRefusedInvite(MsgBase msg)
    {
        // Creates the entry if it is missing; either way the entry's State field is assigned
        // directly rather than through ChangeState.
        MsgQualifyingBeRefusedInvite data = msg as MsgQualifyingBeRefusedInvite;
        if (_inviteToBattleDic.ContainsKey(data.BeInvitedId))
        {
            _inviteToBattleDic[data.BeInvitedId].State = InviteToBattleState.ReadTime;
        }
        else
        {
            InviteFriendState state = new InviteFriendState();
            state.State = InviteToBattleState.ReadTime;
            _inviteToBattleDic.Add(data.BeInvitedId, state);
        }

        ReceiveNotify.AddMessage((ushort)MSG_HUD.INVITE_FRIEND_TO_BATTLE);
    }

    //玩家随机迎击倒数时间
    void OnMsgQualifyingReadyTime(MsgBase msg)
    {
        // The countdown restarts from DownCountSecond on every message, whatever time was left
        // before.
        MsgQualifyingReadyTime data = msg as MsgQualifyingReadyTime;
        MsgQualifyingReadyTime = data;
        QualifyingReadyTiming = MsgQualifyingReadyTime.DownCountSecond;
    }

    //双排拔刀速斩断线重连是否进入玩法
    void OnMsgOfflineRemindEnterQualifyingGame(MsgBase msg)
    {
        // Stores the reconnect prompt that JudgeEscape and GotoQualifyingGame read, then notifies
        // the room UI.
        MsgOfflineRemindEnterQualifyingGame = msg as MsgOfflineRemindEnterQualifyingGame;
        Broadcast.BroadcastMsg.Instance.Broadcast(WinQualifyingRoomMsg.UpdateOfflineRemindEnterQualifyingGame.ToString());
    }

    //双排进战斗数据
    void OnMsgQualifyingEnterFight(MsgBase msg)
    {
        // Stores the fight entry data and sets StartGame before broadcasting, so listeners see
        // both.
        MsgQualifyingEnterFight = msg as MsgQualifyingEnterFight;

        StartGame = true;
        Broadcast.BroadcastMsg.Instance.Broadcast(WinQualifyingRoomMsg.QualifyingEnterFight.ToString());
    }

    //玩家逃跑取消匹配
    void OnMsgQualifyingCancelMatch(MsgBase msg)
    {
        // With Result 0, the team is dropped only if the local player is a member whose Master is
        // 0; other results or memberships leave the list alone.
        MsgQualifyingCancleMatchData data = msg as MsgQualifyingCancleMatchData;
        if (data.Result == 0 && MsgTeamMemberList!=null)
        {
            foreach (var item in MsgTeamMemberList)
            {
                if (item.QualifyMemberData.PlayerId == GameProData.Inst().player.me.playerID&&item.QualifyMemberData.Master==0)
                {
                    // Break must follow the Clear: continuing a foreach over a List changed inside
                    // the loop throws.
                    MsgTeamMemberList.Clear();
                    MsgGetTeamQualifyingData = null;
                    Chats.Clear();
                    JudgeTeamMemberList();
                    break;
                }
            }
        }
    }

    //玩家逃跑时间
    void OnMsgQualifyingEscapeTime(MsgBase msg)
    {
        // Overwrites any running penalty with the server's EscapeLeftTime.
        _msgQualifyingEscapeTime = msg as MsgQualifyingEscapeTime;
        PunishTiming = _msgQualifyingEscapeTime.EscapeLeftTime;
        Debug.LogError("逃跑消息返回");
        // A zero value means no penalty, so the local player's operate buttons refresh at once
        // instead of waiting for the countdown.
        if (PunishTiming == 0)
        {
            Broadcast.BroadcastMsg.Instance.Broadcast<int>(WinQualifyingRoomMsg.UpdateQualifyingOperateDisplay.ToString(), GameProData.Inst().player.me.playerID);
        }
        // Re-checks team membership so the qualifying windows are shown or hidden to fit the
        // current list.
        JudgeTeamMemberList();
    }

    /// <summary>
    /// Counts down and clamps below zero. Example: 0.01 left with a 0.016 s frame gives -0.006,
    /// which resets to 0 and broadcasts once; later frames see 0 and broadcast nothing. A
    /// subtraction that lands exactly on 0 does not broadcast here.
    /// </summary>
    void QualifyPunishTimeLogic()
    {
        if (PunishTiming > 0)
        {
            PunishTiming -= Time.deltaTime;
        }
        if (PunishTiming < 0)
        {
            PunishTiming = 0;
            Broadcast.BroadcastMsg.Instance.Broadcast<int>(WinQualifyingRoomMsg.UpdateQualifyingOperateDisplay.ToString(), GameProData.Inst().player.me.playerID);
        }
    }

    //玩家双排匹配信息
    void OnMsgQualifyingMatchInfo(MsgBase msg)
    {
        // Stored for other readers; nothing is broadcast.
        MsgQualifyingMatchInfo = msg as MsgQualifyingMatchInfo;
    }


    /// <summary>
    /// Offers a rematch dialog; only the confirm button has a callback, so cancelling sends
    /// nothing.
    /// </summary>
    void OnMsgQualifyingMatchTimeOut(MsgBase msg)
    {
        string dialog = LanguageManager.GetText("WINQUALIFYING_PROXY_TIP_8");
        TipExpand.AddTipMsg(this, TipType.DialogBox, new object[] { dialog }, ReMatchCallback, null);
    }


    /// <summary>
    /// Sends a new team match request; the reply comes back through OnMsgMatchTeam.
    /// </summary>
    void ReMatchCallback(object obj)
    {
        new NetSendQualifyingMatchTeam();
    }
    //排位赛排行榜数据
    void OnQualifyingRankData(MsgBase msg)
    {
        // Stores the rank data, then broadcasts with an MSG_HUD key instead of a room message.
        MsgQualifyingRankData = msg as MsgQualifyingRankData;
        Broadcast.BroadcastMsg.Instance.Broadcast(MSG_HUD.UPDATE_QUALIFYING_RANK_DATA.ToString());
    }
    #endregion

    #region logic methods
    /// <summary>
    /// The ready countdown only runs while a team snapshot exists and its QualifyTeamState is 1,
    /// and it stops at 0.
    /// </summary>
    void QualifyingReadyTimeLogic()
    {
        if (MsgGetTeamQualifyingData == null)
        {
            return;
        }
        if (MsgGetTeamQualifyingData.QualifyTeamState == 1)
        {
            QualifyingReadyTiming -= Time.deltaTime;
            if (QualifyingReadyTiming < 0)
            {
                QualifyingReadyTiming = 0;
            }
        }
    }

    /// <summary>
    /// Shows the qualifying root window only when the member list is non-empty, the loaded scene is
    /// named MainMenu and the local player is in the list; in every other case it hides the root
    /// and the three related windows.
    /// </summary>
    public void JudgeTeamMemberList()
    {
        bool isInside = false;
        if (Instance.MsgTeamMemberList != null && Instance.MsgTeamMemberList.Count != 0 && Application.loadedLevelName == "MainMenu")
        {
            foreach (var item in Instance.MsgTeamMemberList)
            {
                if (item.QualifyMemberData.PlayerId == GameProData.Inst().player.me.playerID)
                {
                    UIManager.GetInstance().ShowWindow(HudType.WinQulifyingRoot);
                    isInside = true;
                    break;
                }
            }
        }
        if (!isInside)
        {
            UIManager.GetInstance().HideWindow(HudType.WinQulifyingRoot);
            UIManager.GetInstance().HideWindow(HudType.WinWarehousePop);
            UIManager.GetInstance().HideWindow(HudType.WinQualifyingMatchingPanel);
            UIManager.GetInstance().HideWindow(HudType.WinQualifyingMatchVSPanel);
        }
    }

    /// <summary>
    /// Returns the live dictionary, so changes made by callers affect the state that Update ticks.
    /// </summary>
    public Dictionary<int, InviteFriendState> InviteToFightList
    {
        get { return _inviteToBattleDic; }
    }

    /// <summary>
    /// Creates a default entry for an unknown player before calling ChangeState, so the call always
    /// has an entry to act on.
    /// </summary>
    public void ChangeInviteList(int playerId, InviteToBattleState stateType)
    {
        if (!_inviteToBattleDic.ContainsKey(playerId))
        {
            InviteFriendState state = new InviteFriendState();
            _inviteToBattleDic.Add(playerId, state);
        }
        _inviteToBattleDic[playerId].ChangeState(stateType);
    }

    /// <summary>
    /// A read with side effects: an unknown player gets a new entry set to Free, which is stored,
    /// so later calls return that same object.
    /// </summary>
    public InviteFriendState GetInviteToBattleState(int playerId)
    {
        InviteFriendState result = null;

        if (_inviteToBattleDic.ContainsKey(playerId))
        {
            result = _inviteToBattleDic[playerId];
        }

        if (result == null)
        {
            result = new InviteFriendState();
            result.ChangeState(InviteToBattleState.Free);
            _inviteToBattleDic.Add(playerId, result);
        }

        return result;
    }

    /// <summary>
    /// Chat cooldown in seconds; it starts at 0, so the first send is allowed.
    /// </summary>
    float _chatTiming;
    /// <summary>
    /// Lowers the cooldown each frame and clamps it at 0 so the check in ReqSendChat cannot be left
    /// negative.
    /// </summary>
    void ChatLogic()
    {
        _chatTiming -= Time.deltaTime;
        if (_chatTiming < 0)
        {
            _chatTiming = 0;
        }
    }

    //发送聊天
    public bool ReqSendChat(string val)
    {
        // Rejects sends within the cooldown. Example: a send sets 2 seconds, and after about two
        // seconds of frames ChatLogic brings it to 0 and the next send passes.
        if (_chatTiming > 0)
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINQUALIFYING_SEND_CHAT_FREQUENTLY));
            return false;
        }

        // The default type is only a starting value for the ref call; any failure type other than
        // NAME_FAIL_STRING shows the ROLE_CREATE_NAME_NUMBER text.
        MiNiTipsType type = MiNiTipsType.NAME_FAIL_NUMBER;
        bool isNameOK = GameStaticData.CheckStringIsOk(val, ref type);
        if (isNameOK == false)
        {
            if (type == MiNiTipsType.NAME_FAIL_STRING)
            {
                TipExpand.AddTipMsg(this, TipType.DEFAULT, new object[] { LanguageManager.GetText(LanguageKey.ROLE_CREATE_NAME_FAIL) });
            }
            else
            {
                TipExpand.AddTipMsg(this, TipType.DEFAULT, new object[] { LanguageManager.GetText(LanguageKey.ROLE_CREATE_NAME_NUMBER) });
            }
            return false;
        }
        new NetSendChatQualifyingTeam(val);
        // The cooldown starts only after a message passes validation and is sent; rejected text
        // does not reset the timer.
        _chatTiming = 2f;
        return true;
    }

    #endregion
}
