/*
 * Client-side state holder for the team qualifying mode, reached through the lazily created
 * Instance singleton. AddListener subscribes one handler per server notification, keyed by the
 * event's ushort id turned into a decimal string. Each handler casts the incoming MsgBase to its
 * concrete type and stores it in public fields (team, room, rank, season, invites, chat). It then
 * broadcasts a TQMsg or SeasonTeamPanelMsg event so panels can refresh, or queues a localized
 * error text chosen by ErrorId. Outgoing requests are made by constructing NetSend objects that
 * are not kept, and Update drives the cooldown that ReqSendChat checks.
 */
using System;
using System.Collections.Generic;
using Broadcast;
using Combat.Data;
using CSUI;
using Combat.Enum;
using CSUI.Core;
using UnityEngine;
using Object = UnityEngine.Object;

public class ProxyQualifyingTeam: ProxyBase
{
	/// <summary>
	/// Backing field for Instance; End sets it to null so the next access builds a fresh proxy with
	/// empty lists.
	/// </summary>
	private static ProxyQualifyingTeam _instance;
	/// <summary>
	/// Latest team snapshot assigned by GetTeamMember; set to null by a successful dismiss or quit
	/// and by LeaveTeam.
	/// </summary>
	public MsgQualifyingTeamPersonalData TeamData;
	public MsgQTeamRankList RankData;
	/// <summary>
	/// Member with job == 1 taken from the last team snapshot; only GetTeamMember assigns it, and
	/// IsTeamLeader compares against it.
	/// </summary>
	public QualifyTeamMemberData TeamLeader;
	/// <summary>
	/// Replaced whole by ReceiveRoomData, trimmed by ReceiveTeammateLeaveRoom, and set to null by
	/// LeaveTeam and by ReceiveLeaveRoom.
	/// </summary>
	public MsgQTeamRoomInfo RoomData;
	public bool FunctionOpen;
	public int Camp;
	/// <summary>
	/// Ready time copied from MsgQTeamRoomReady just before the match panel is shown.
	/// </summary>
	public int QualifyingReadyTiming;
	/// <summary>
	/// Built by ReceiveGameInfo and set to null on leaving the room; GotoQualifyingGame only
	/// rebroadcasts the battle event while it is non-null.
	/// </summary>
	public QualifyingRoomData GameData;
	public MsgTeamQualifyingGameData TQData;
	public MsgNetReceiveTQFightPeople FightPeopleData;
	/// <summary>
	/// Set true in ReceiveGameInfo once the map resolves; nothing in this class sets it back to
	/// false.
	/// </summary>
	public bool StartGame;
	/// <summary>
	/// Becomes -1 after a successful dismiss or quit, but 0 after LeaveTeam.
	/// </summary>
	public int PlayerTeamId;

	/// <summary>
	/// Pending join applications, matched by ApplyPlayerId when they are removed; entries are
	/// appended without a duplicate check.
	/// </summary>
	public List<MsgQualifyingTeamPlayerInfo> MsgJoinList = new List<MsgQualifyingTeamPlayerInfo>();
	/// <summary>
	/// Invite states keyed by the id passed to AddToInviteList; a successful join clears the whole
	/// map.
	/// </summary>
	public Dictionary<int, InviteFriendState> InviteStateList = new Dictionary<int, InviteFriendState>();
	/// <summary>
	/// Filled by both the recommend and the search response; the bool sent with TQUpdateSearchList
	/// tells listeners which one filled it.
	/// </summary>
	public List<QualifyTeamData> RecommondDataList = new List<QualifyTeamData>();
	/// <summary>
	/// Ids of players invited in the last five seconds; HaveInvited reads this list and a timer in
	/// ReceiveInviteJoinQualifyingTeam removes each id.
	/// </summary>
	public List<int> HaveInviteList = new List<int>();
	/// <summary>
	/// Invitations keyed by TeamId, so a second invitation from the same team replaces the first.
	/// </summary>
	public Dictionary<int, MsgInviteQualifyingTeamPlayerInfo> TeamBeInviteList = new Dictionary<int, MsgInviteQualifyingTeamPlayerInfo>();
	//玩家组队副本状态列表
	public Dictionary<int, TeamQMState> TeamMStatList = new Dictionary<int, TeamQMState>();
	// <inviteId, roominfo>
	public Dictionary<int, MsgQTeamInviteRoomInfo> RoomInviteDataList = new Dictionary<int, MsgQTeamInviteRoomInfo>();
	/// <summary>
	/// Chat history kept oldest first and capped at MaxQualifyingChatLength by OnMsgChatTeam.
	/// </summary>
	public List<MsgReceiveTeamQualifyingChatTeam> Chats = new List<MsgReceiveTeamQualifyingChatTeam>();
	public int MaxQualifyingChatLength = 10;
	public int MaxRoomNum = 5;
	public int MaxMember = 7;
	/// <summary>
	/// Stays 1 until ReveiveTQGameData copies the season id from the server.
	/// </summary>
	public int CurSeasonId = 1;
	/// <summary>
	/// Season info keyed by SeasonId; a repeat response for the same id overwrites the entry.
	/// </summary>
	public Dictionary<int, MsgTQSeasonInfo> SeasonDic = new Dictionary<int, MsgTQSeasonInfo>();
	/// <summary>
	/// Seconds left before another chat message may be sent; ReqSendChat sets it to 2 and ChatLogic
	/// counts it down to 0.
	/// </summary>
	private float _chatTiming;

    public ProxyQualifyingTeam():base(ProxyType.ProxyQualifyingTeam){}

    /// <summary>
    /// Creates the proxy on first read; the setter exists so End can drop it.
    /// </summary>
    public static ProxyQualifyingTeam Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new ProxyQualifyingTeam();
            }
            return _instance;
        }
        set { _instance = value; }
    }

    public override void Init()
    {
        base.Init();
    }

    /// <summary>
    /// After the base cleanup the singleton is cleared, so all cached team, room and chat state is
    /// lost with it.
    /// </summary>
    public override void End()
    {
        base.End();
        Instance = null;
    }

    /// <summary>
    /// Must run every frame for the chat cooldown to expire; nothing else happens per frame.
    /// </summary>
    public override void Update()
    {
	    ChatLogic();
    }

    /// <summary>
    /// Each key is the ServiceEvent value cast to ushort and concatenated with an empty string, so
    /// the key is the number's decimal text. ReleaseListener removes the same key and handler
    /// pairs, so a handler added here needs a matching release there.
    /// </summary>
    public override void AddListener()
    {
		Broadcast.BroadcastMsg.Instance.AddListener<object>((ushort)ServiceEvent.NtfRetGetRewardAll + "", OnGetMailRewardAll);
	    Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>((ushort) ServiceEvent.TQTEAM_NTF_RETMEMBERS + "", GetTeamMember);
	    Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>((ushort) ServiceEvent.TQTEAM_NTF_RETJOINTEAM + "", AddJoinTeamPlayerInfo);
	    Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>((ushort) ServiceEvent.TQTEAM_NTF_RETCREATE + "", OnMsgTeamCreate);
	    Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>((ushort) ServiceEvent.TQTEAM_NTF_RETREMOVEJOINTEAM + "", RemoveJoinTeamPlayerInfo);
	    Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>((ushort) ServiceEvent.TQTEAM_NTF_RETDISMISS + "", ReceiveDismissTeam);
	    Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>((ushort) ServiceEvent.TQTEAM_NTF_RETKICK + "", ReceiveKickTeamMember);
	    Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>((ushort) ServiceEvent.TQTEAM_NTF_RETACCEPTJOIN + "", ReceiveAcceptJoinQualifyingTeam);
	    Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>((ushort) ServiceEvent.TQTEAM_NTF_RETDENYJOIN + "", ReceiveRefuseJoinQualifyingTeam);
	    Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>((ushort) ServiceEvent.TQTEAM_NTF_RETINVITEJOIN + "", ReceiveInviteJoinQualifyingTeam);
	    Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>((ushort) ServiceEvent.TQTEAM_NTF_RETRECOMMEND + "", ReceiveRecommendList);
	    Broadcast.BroadcastMsg.Instance.AddListener<MsgBase> ((ushort)ServiceEvent.TQTEAM_NTF_RETSEARCH + "", ReceiveSearchQualifyingTeam);
	    Broadcast.BroadcastMsg.Instance.AddListener<MsgBase> ((ushort)ServiceEvent.NTF_QUALIFYING_GET_FLAG + "", ReceiveFunctionOpen);
	    Broadcast.BroadcastMsg.Instance.AddListener<MsgBase> ((ushort)ServiceEvent.NTF_PLAYER_START_STATE + "", UpdateTeamMemStat);
	    Broadcast.BroadcastMsg.Instance.AddListener<MsgBase> ((ushort)ServiceEvent.TQTEAM_NTF_RETPLAYERLEAVE + "", ReceiveLeaveTeam);
	    Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>((ushort)ServiceEvent.TQROOM_NTF_RETROOMDATA + "", ReceiveRoomData);
	    Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>((ushort)ServiceEvent.TQROOM_NTF_RETCREATE + "", ReceiveCreateRoom);
	    Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>((ushort)ServiceEvent.TQROOM_NTF_RETLEAVE + "", ReceiveLeaveRoom);
	    Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>((ushort)ServiceEvent.TQROOM_NTF_RETKICKPLAYER + "", ReceiveKickPlayer);
	    Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>((ushort)ServiceEvent.TQROOM_NTF_RETINVITESOMEONE + "", ReceiveInviteTeammateMsg);
	    Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>((ushort)ServiceEvent.TQTEAM_NTF_RETPLAYERLEAVEROOM + "", ReceiveTeammateLeaveRoom);
	    Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>((ushort)ServiceEvent.TQROOM_NTF_RETPLAYGAME + "", ReceiveGameInfo);
	    Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>((ushort)ServiceEvent.TQROOM_NTF_RETINVITETOROOM + "", ReceiveInviteToRoom);
	    Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>((ushort)ServiceEvent.TQROOM_NTF_RETROOMREADYTIME + "", ReceiveRoomReadyTime);
	    Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>((ushort)ServiceEvent.TQROOM_NTF_RETENTERROOM + "", ReceiveEnterRoom);
	    Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>((ushort)ServiceEvent.TQROOM_NTF_PLAYERREADY + "", ReceiveRoomPlayerReady);
	    Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>((ushort)ServiceEvent.TQROOM_NTF_PLAYERCANCELREADY + "", ReceiveCancelReady);
	    Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>((ushort)ServiceEvent.TQROOM_NTF_RETSTARTGAME + "", ReceiveStartGame);
	    Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>((ushort)ServiceEvent.TQTEAM_NTF_RETTEAMSINVITE + "", ReceiveTeamBeInvitedInfo);
	    Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>((ushort)ServiceEvent.TQTEAM_NTF_RETQUITTEAM + "", ReceiveQuitTeamQ);
	    Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>((ushort)ServiceEvent.TQTEAM_NTF_RETAPPLYJOIN + "", ReceiveApplyJoinTeamQ);
	    Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>((ushort)ServiceEvent.TQTEAM_NTF_RETJOINTEAMBY + "", ReceiveJoinTeamQ);
	    Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>((ushort)ServiceEvent.TQROOM_NTF_TQ_RETCHAT + "", OnMsgChatTeam);
	    Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>((ushort)ServiceEvent.TQRANK_NTF_RET_INFO + "", ReceiveRankList);
	    Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>((ushort)ServiceEvent.TQDATA_NTF_PES + "", ReveiveTQGameData);
	    Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>((ushort)ServiceEvent.TQROOM_NTF_BATTLEINFO + "", ReceiveTQFIghtPeople);
	    Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>((ushort)ServiceEvent.TQDATA_NTF_SEASON_INFO + "", ReceiveTQSeasonInfo);
	    
    }
	
    /// <summary>
    /// Mirror of AddListener; the mail reward listener must be released with the same object type
    /// argument it was added with, or the removal will not match.
    /// </summary>
    public override void ReleaseListener()
    {
	    Broadcast.BroadcastMsg.Instance.ReleaseListener<object>((ushort) ServiceEvent.NtfRetGetRewardAll + "", OnGetMailRewardAll);
		Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>((ushort) ServiceEvent.TQTEAM_NTF_RETMEMBERS + "", GetTeamMember);
	    Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>((ushort) ServiceEvent.TQTEAM_NTF_RETJOINTEAM + "", AddJoinTeamPlayerInfo);
	    Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>((ushort) ServiceEvent.TQTEAM_NTF_RETCREATE + "", OnMsgTeamCreate);
	    Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>((ushort) ServiceEvent.TQTEAM_NTF_RETREMOVEJOINTEAM + "", RemoveJoinTeamPlayerInfo);
	    Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>((ushort) ServiceEvent.TQTEAM_NTF_RETDISMISS + "", ReceiveDismissTeam);
	    Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>((ushort) ServiceEvent.TQTEAM_NTF_RETKICK + "", ReceiveKickTeamMember);
	    Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>((ushort) ServiceEvent.TQTEAM_NTF_RETACCEPTJOIN + "", ReceiveAcceptJoinQualifyingTeam);
	    Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>((ushort) ServiceEvent.TQTEAM_NTF_RETDENYJOIN + "", ReceiveRefuseJoinQualifyingTeam);
	    Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>((ushort) ServiceEvent.TQTEAM_NTF_RETINVITEJOIN + "", ReceiveInviteJoinQualifyingTeam);
	    Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>((ushort) ServiceEvent.TQTEAM_NTF_RETRECOMMEND + "", ReceiveRecommendList);
	    Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase> ((ushort)ServiceEvent.NTF_QUALIFYING_GET_FLAG + "", ReceiveFunctionOpen);
	    Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase> ((ushort)ServiceEvent.NTF_PLAYER_START_STATE + "", UpdateTeamMemStat);
	    Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase> ((ushort)ServiceEvent.TQTEAM_NTF_RETPLAYERLEAVE + "", ReceiveLeaveTeam);
	    Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>((ushort)ServiceEvent.TQROOM_NTF_RETROOMDATA + "", ReceiveRoomData);
	    Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>((ushort)ServiceEvent.TQROOM_NTF_RETCREATE + "", ReceiveCreateRoom);
	    Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>((ushort)ServiceEvent.TQROOM_NTF_RETLEAVE + "", ReceiveLeaveRoom);
	    Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>((ushort)ServiceEvent.TQROOM_NTF_RETKICKPLAYER + "", ReceiveKickPlayer);
	    Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>((ushort)ServiceEvent.TQROOM_NTF_RETINVITESOMEONE + "", ReceiveInviteTeammateMsg);
	    Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>((ushort)ServiceEvent.TQTEAM_NTF_RETPLAYERLEAVEROOM + "", ReceiveTeammateLeaveRoom);
	    Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>((ushort)ServiceEvent.TQROOM_NTF_RETPLAYGAME + "", ReceiveGameInfo);
	    Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>((ushort)ServiceEvent.TQROOM_NTF_RETINVITETOROOM + "", ReceiveInviteToRoom);
	    Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>((ushort)ServiceEvent.TQROOM_NTF_RETROOMREADYTIME + "", ReceiveRoomReadyTime);
	    Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>((ushort)ServiceEvent.TQROOM_NTF_RETENTERROOM + "", ReceiveEnterRoom);
	    Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>((ushort)ServiceEvent.TQROOM_NTF_PLAYERREADY + "", ReceiveRoomPlayerReady);
	    Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>((ushort)ServiceEvent.TQROOM_NTF_PLAYERCANCELREADY + "", ReceiveCancelReady);
	    Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>((ushort)ServiceEvent.TQROOM_NTF_RETSTARTGAME + "", ReceiveStartGame);
	    Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>((ushort)ServiceEvent.TQTEAM_NTF_RETSEARCH + "", ReceiveSearchQualifyingTeam);
	    Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>((ushort)ServiceEvent.TQTEAM_NTF_RETTEAMSINVITE + "", ReceiveTeamBeInvitedInfo);
	    Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>((ushort)ServiceEvent.TQTEAM_NTF_RETQUITTEAM + "", ReceiveQuitTeamQ);
	    Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>((ushort)ServiceEvent.TQTEAM_NTF_RETAPPLYJOIN + "", ReceiveApplyJoinTeamQ);
	    Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>((ushort)ServiceEvent.TQTEAM_NTF_RETJOINTEAMBY + "", ReceiveJoinTeamQ);
	    Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>((ushort)ServiceEvent.TQROOM_NTF_TQ_RETCHAT + "", OnMsgChatTeam);
	    Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>((ushort)ServiceEvent.TQRANK_NTF_RET_INFO + "", ReceiveRankList);
	    Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>((ushort)ServiceEvent.TQDATA_NTF_PES + "", ReveiveTQGameData);
	    Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>((ushort)ServiceEvent.TQROOM_NTF_BATTLEINFO + "", ReceiveTQFIghtPeople);
	    Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>((ushort)ServiceEvent.TQDATA_NTF_SEASON_INFO + "", ReceiveTQSeasonInfo);
    }

    /// <summary>
    /// Turns the broadcast key into text and builds the reward request from it; the request object
    /// is not kept.
    /// </summary>
    void OnGetMailRewardAll(object key)
    {
	    NetGetMailRewardAll getMailReward = new NetGetMailRewardAll(key.ToString());
    }
    

    /// <summary>
    /// Stores the battle info message as is; a message of another type leaves FightPeopleData null.
    /// </summary>
    void ReceiveTQFIghtPeople(MsgBase msg)
    {
	    FightPeopleData = msg as MsgNetReceiveTQFightPeople;
    }

    /// <summary>
    /// Stores or replaces the entry for this season, then tells listeners to redraw season info.
    /// </summary>
    void ReceiveTQSeasonInfo(MsgBase msg)
    {
	    MsgTQSeasonInfo data = msg as MsgTQSeasonInfo;
	    SeasonDic[data.SeasonId] = data;
	    Broadcast.BroadcastMsg.Instance.Broadcast(TQMsg.TQSeasonInfoRefresh.ToString());
    }

    /// <summary>
    /// TQDATA_NTF_PES
    /// 接收限时组队赛赛季数据
    /// </summary>
    /// <param name="msg"></param>
    void ReveiveTQGameData(MsgBase msg)
    {
	    // Requests the current season and up to two earlier ones. With SeasonId 5 it asks for 5, 4
	    // and 3; with 2 it asks for 2 and 1; with 1 only for 1, because the >= 1 guard skips ids
	    // below 1.
	    TQData = msg as MsgTeamQualifyingGameData;
	    CurSeasonId = TQData.SeasonId;
	    for (int i = 0; i < 3; i++)
	    {
		    if (TQData.SeasonId - i >= 1)
		    {
			    new NetSendTeamQSeasonInfo(TQData.SeasonId - i);
		    }
	    }
	    BroadcastMsg.Instance.Broadcast(WinQualifyingRoomMsg.UpdateQualifyingGameData.ToString());
	    // The rank tip is handled only when the main menu singleton exists and its window is open
	    // in the UI manager.
	    if (WinMainMenu.Instance != null && CSUI.Core.UIManager.GetInstance().GetGameWindow(HudType.WinMainMenu) != null)
	    {
		    WinMainMenu.Instance.HandleTQDuanTip();
	    }
    }

    /// <summary>
    /// Keeps the newest rank list and notifies panels; older lists are not merged.
    /// </summary>
    void ReceiveRankList(MsgBase msg)
    {
	    MsgQTeamRankList data = msg as MsgQTeamRankList;
	    if (msg != null)
	    {
		    RankData = data;
		    Broadcast.BroadcastMsg.Instance.Broadcast(TQMsg.TQUpdateRankList.ToString());
	    }
    }

    void ReceiveTeamBeInvitedInfo(MsgBase msg)
    {
		// Keyed by TeamId, so repeat invitations from one team show once; the refresh event lets
		// the invite list redraw.
		var teamData = msg as MsgInviteQualifyingTeamPlayerInfo;
	    TeamBeInviteList[teamData.TeamId] = teamData;
	    BroadcastMsg.Instance.Broadcast(TQMsg.TQUpdateBeInviteList.ToString());       
    }

    //组队状态的信息 有任务完成的状态
    void UpdateTeamMemStat(MsgBase msg)
    {
	    // The server's StateList replaces the dictionary whole, so players missing from it lose
	    // their state.
	    MsgQTeamGetPlayerStart data = msg as MsgQTeamGetPlayerStart;
	    TeamMStatList = data.StateList;
	    BroadcastMsg.Instance.Broadcast(TQMsg.TQUdataStatList.ToString());

    }

    //有人离开组队
    void ReceiveLeaveTeam(MsgBase msg)
    {
	    // The leaving player's id is taken off HaveInviteList in both branches below.
	    MsgPlayerLeaveTeam data = msg as MsgPlayerLeaveTeam;
	    RemoveInviteListById(data.PlayerId);
	    //自己离开
	    if (data.PlayerId == GameProData.Inst().player.me.playerID)
	    {
		    // When the local player left, team and room data are cleared and the manager window
		    // closes. The same event as a disband is broadcast, so panels react as if the team
		    // were gone, and the whole state list is dropped. For anyone else, only that player's
		    // state entry is removed.
		    LeaveTeam();
		    HudManager.Instance.CloseHud(HudType.WinTeamQManager);
		    BroadcastMsg.Instance.Broadcast(SeasonTeamPanelMsg.TQDismissTeamSuc.ToString());
		    TeamMStatList.Clear();
	    }
	    else
	    {
		    TeamMStatList.Remove(data.PlayerId);
	    }
	    
    }

    void GetTeamMember(MsgBase msg)
    {
		// Caches the team id, then asks for the same three seasons as ReveiveTQGameData. That
		// reads TQData, so game data has to arrive before a member list.
		TeamData = msg as MsgQualifyingTeamPersonalData;
	    PlayerTeamId = TeamData.TeamId;
	    for (int i = 0; i < 3; i++)
	    {
		    if (TQData.SeasonId - i >= 1)
		    {
			    new NetSendTeamQSeasonInfo(TQData.SeasonId - i);
		    }
	    }
	    // The first member with job 1 becomes TeamLeader; if no member has job 1, the previous
	    // TeamLeader is kept.
	    foreach (QualifyTeamMemberData data in TeamData.PersonDatas)
	    {
		    if (data.job == 1)
		    {
			    TeamLeader = data;
			    break;
		    }
	    }
	    // Both the create-success and the get-team events fire, so panels waiting on team creation
	    // also open when a member list arrives.
	    BroadcastMsg.Instance.Broadcast(SeasonTeamPanelMsg.TQCreateTeamSuccess.ToString());
	    BroadcastMsg.Instance.Broadcast(TQMsg.TQGetTeam.ToString());
    }

    void ReceiveRoomData(MsgBase msg)
    {
	    // The old RoomData is compared with the new message before it is overwritten. When the old
	    // state was 2, the new state is 0 and the local player is in the old room, a dialog
	    // appears. Confirming it builds NetSendPlayerStartQTeam.
	    var roomInfo = msg as MsgQTeamRoomInfo;
	    if (this.RoomData != null && this.RoomData.State == 2)
	    {
		    if (roomInfo != null && roomInfo.State == 0 && IsRoomer(GameProData.Inst().player.me.playerID))
		    {
			    var tips = LanguageManager.GetText("WINQUALIFYING_PROXY_TIP_8");
			    TipExpand.AddTipMsg(this, TipType.DialogBox, new object[] {tips}, (obj) =>
			    {
				    NetSendPlayerStartQTeam start = new NetSendPlayerStartQTeam();
			    }, null);
		    }
	    }
	    this.RoomData = roomInfo;
	    // One auto-operate event per room member, carrying that member's player id, then one
	    // general room refresh.
	    foreach (var memData in RoomData.MemberDatas.Values)
	    {
		    BroadcastMsg.Instance.Broadcast(SeasonTeamPanelMsg.TQualifyingMemberAutoOperate.ToString(), memData.PlayerId);
	    }
	    BroadcastMsg.Instance.Broadcast(TQMsg.TQUpdataRoomData.ToString());
    }

    void AddJoinTeamPlayerInfo(MsgBase msg)
    {
	    // Appends the application and fires the join-list refresh plus a second broadcast under a
	    // numeric key with a null payload.
	    var info = msg as MsgQualifyingTeamPlayerInfo;
	    MsgJoinList.Add(info);
	    BroadcastMsg.Instance.Broadcast(TQMsg.TQUpdateJoinList.ToString());
	    BroadcastMsg.Instance.Broadcast<MsgBase>("32004", null);
    }

    void RemoveJoinTeamPlayerInfo(MsgBase msg)
    {
	    // Drops applications whose ApplyPlayerId matches the removed player, then refreshes the
	    // join list.
	    var data = msg as MsgPlayerRemoveInviteList;
	    for (int i = 0; i < MsgJoinList.Count; i++)
	    {
		    if (MsgJoinList[i].ApplyPlayerId == data.PlayerId)
		    {
			    MsgJoinList.RemoveAt(i);
		    }
	    }
	    BroadcastMsg.Instance.Broadcast(TQMsg.TQUpdateJoinList.ToString());
	    BroadcastMsg.Instance.Broadcast<MsgBase>("32010", null);
    }

    #region 组队回包

    /// <summary>
    /// ErrorId 0 broadcasts create success; codes 1 to 3 each queue their own text; any other code
    /// is ignored.
    /// </summary>
    void OnMsgTeamCreate(MsgBase msg)
    {
	    var msgData = msg as MsgQualifyingTeamCreate;
	    if (msgData.ErrorId == 0)
	    {
			BroadcastMsg.Instance.Broadcast(SeasonTeamPanelMsg.TQCreateTeamSuccess.ToString());
	    }
	    else if (msgData.ErrorId == 1)
	    {
		    InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINQUALIFYING_CREATE_TEAM_FAIL));
	    }
	    else if (msgData.ErrorId == 2)
	    {
		    InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.ROLE_CREATE_NAME_REPEAT));
	    }
	    else if (msgData.ErrorId == 3)
	    {
		    InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINQUALIFYING_JOIN_TEAM_RESULT_IN_FT));
	    }
    }
    
   private void ReceiveDismissTeam(MsgBase msg)
   {
		// On success the team id becomes -1, TeamData is cleared along with pending invites, and
		// panels get the dismiss event. RoomData is left as it is. Error codes 1 to 3 only queue
		// text.
		var msgData = msg as MsgDisbandQualifyingTeam;
		if (msgData.ErrorId == 0)
		{
			PlayerTeamId = -1;
			Instance.TeamData = null;
			HaveInviteList.Clear();
		    BroadcastMsg.Instance.Broadcast(SeasonTeamPanelMsg.TQDismissTeamSuc.ToString());
		    
		} 
		else if (msgData.ErrorId == 1)
		{
			InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINQUALIFYING_TEAM_UNKNOW_ERROR));
		}
		else if (msgData.ErrorId == 2)
		{
			InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINQUALIFYING_TEAM_UNLESS_JOB));
		}
		else if (msgData.ErrorId == 3)
		{
			InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINQUALIFYING_DISBAND_TEAM_OTHER_PLAYER));
		}
    }
   
   /// <summary>
   /// Success changes nothing locally; only codes 1 to 3 have an effect, each queuing a text.
   /// </summary>
   private void ReceiveKickTeamMember(MsgBase msg)
   {
	   var msgData = msg as MsgQualifyingTeamkick;
		if (msgData.ErrorId == 0)
		{
		} 
		else if (msgData.ErrorId == 1)
		{
			InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINQUALIFYING_TEAM_UNKNOW_ERROR));
		}
		else if (msgData.ErrorId == 2)
		{
			InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINQUALIFYING_TEAM_UNLESS_JOB));
		}
		else if (msgData.ErrorId == 3)
		{
			InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINQUALIFYING_TEAM_NO_ONE));
		}
   }

   /// <summary>
   /// After any error text, the first application from AcceptPlayerId is removed whatever ErrorId
   /// was, so a failed accept also takes the entry off the join list.
   /// </summary>
   void ReceiveAcceptJoinQualifyingTeam(MsgBase msg)
   {
	   var msgData = msg as MsgAcceptQualifyingTeamJoin;
		if (msgData.ErrorId == 0)
		{
		} 
		else if (msgData.ErrorId == 1)
		{
			InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINQUALIFYING_TEAM_UNKNOW_ERROR));
		} 
		else if (msgData.ErrorId == 2)
		{
			InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINQUALIFYING_TEAM_UNKNOW_MEMBER));
		} 
		else if (msgData.ErrorId == 3)
		{
			InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINQUALIFYING_TEAM_EXIST_MEMBER));
		}
		else if (msgData.ErrorId == 4)
		{
			InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINQUALIFYING_TEAM_FULL));
		}
		else if (msgData.ErrorId == 5)
		{
			InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINQUALIFYING_TEAM_UNLESS_JOB));
		}
		else if (msgData.ErrorId == 6)
		{
			InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINQUALIFYING_TEAM_NOT_IN_TEAM));
		}
		for (int i = 0; i < Instance.MsgJoinList.Count; i++)
		{
			if (Instance.MsgJoinList[i].ApplyPlayerId == msgData.AcceptPlayerId)
			{
				 Instance.MsgJoinList.RemoveAt(i);
				 break;
			}
		}
	    BroadcastMsg.Instance.Broadcast(TQMsg.TQUpdateJoinList.ToString());
	    BroadcastMsg.Instance.Broadcast<MsgBase>("32118", null);
   }
   
    /// <summary>
    /// Only reports errors 1 to 6; the join list is not changed by a denial here.
    /// </summary>
    void ReceiveRefuseJoinQualifyingTeam(MsgBase msg)
    {
	    var msgData = msg as MsgDenyQualifyingTeamJoin;
		if (msgData.ErrorId == 0)
		{
		} 
		else if (msgData.ErrorId == 1)
		{
			InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINQUALIFYING_TEAM_UNKNOW_ERROR));
		} 
		else if (msgData.ErrorId == 2)
		{
			InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINQUALIFYING_TEAM_UNKNOW_MEMBER));
		} 
		else if (msgData.ErrorId == 3)
		{
			InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINQUALIFYING_TEAM_EXIST_MEMBER));
		}
		else if (msgData.ErrorId == 4)
		{
			InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINQUALIFYING_TEAM_FULL));
		}
		else if (msgData.ErrorId == 5)
		{
			InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINQUALIFYING_TEAM_UNLESS_JOB));
		}
		else if (msgData.ErrorId == 6)
		{
			InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINQUALIFYING_TEAM_NOT_IN_TEAM));
		}
    }

    /// <summary>
    /// On success the invited id is listed for 5 * 1000 ms. An invite at t=0 makes HaveInvited true
    /// until the timer fires at about 5 s, then the id is removed and the invite list refreshes
    /// again.
    /// </summary>
    void ReceiveInviteJoinQualifyingTeam (MsgBase msg)
    {
	    var data = msg as MsgInvitePlayerJoinTeam;
	    if (data.ErrorId == 0)
	    {
		    HaveInviteList.Add(data.InvitePlayerId);
		    TimerSystem.Inst.AddTimer(5 * 1000, () =>
			{
				HaveInviteList.Remove(data.InvitePlayerId);
				BroadcastMsg.Instance.Broadcast(TQMsg.TQUpdateInviteList.ToString());
			});
		    BroadcastMsg.Instance.Broadcast(TQMsg.TQUpdateInviteList.ToString());
		    
	    }
		else if (data.ErrorId == 1)
		{
			InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINQUALIFYING_TEAM_UNKNOW_ERROR));
		}
		else if (data.ErrorId == 2)
		{
			InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINQUALIFYING_TEAM_UNKNOW_MEMBER));
		}
		else if (data.ErrorId == 3)
		{
			InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINQUALIFYING_TEAM_EXIST_MEMBER));
		}
		else if (data.ErrorId == 4)
		{
			InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINQUALIFYING_TEAM_FULL));
		}
		else if (data.ErrorId == 5)
		{
			InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINQUALIFYING_TEAM_UNLESS_JOB));
		}
		else if (data.ErrorId == 6)
		{
			InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINQUALIFYING_TEAM_NOT_IN_TEAM));
		}
    }

    /// <summary>
    /// Recommended teams replace the shared list; true marks the update as coming from a
    /// recommendation.
    /// </summary>
    void ReceiveRecommendList (MsgBase msg)
    {
	    var data = msg as MsgRecommendQTeam;
	    RecommondDataList = data.TeamDatas;
	   	BroadcastMsg.Instance.Broadcast(TQMsg.TQUpdateSearchList.ToString(), true);
    }
    
    /// <summary>
    /// Search results replace the same list; false marks the update as coming from a search.
    /// </summary>
    void ReceiveSearchQualifyingTeam(MsgBase msg)
    {
	    var data = msg as MsgSearchQualifyingTeam;
	    RecommondDataList = data.TeamDatas;
	    BroadcastMsg.Instance.Broadcast(TQMsg.TQUpdateSearchList.ToString(), false);
    }

    /// <summary>
    /// Mirrors the server's isOpen flag; nothing here broadcasts the change.
    /// </summary>
    void ReceiveFunctionOpen(MsgBase msg)
    {
	    var data = msg as MsgTeamQualifyingOpen;
	    FunctionOpen = data.isOpen;
    }

    #endregion
   
	/// <summary>
	/// Codes 2 and 3 are checked with separate ifs, but ErrorId holds one value, so at most one
	/// text is queued.
	/// </summary>
	void ReceiveCreateRoom(MsgBase msg)
	{
		var data = msg as MsgQTeamCreateRoom;

		if (data.ErrorId == 0)
		{
		} else if (data.ErrorId == 1)
		{
			InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINQUALIFYING_TEAM_UNKNOW_ERROR));
		}
		if (data.ErrorId == 2)
		{
			InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINQUALIFYING_TEAM_NOT_IN_TEAM));
		}
		if (data.ErrorId == 3)
		{
			InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINQUALIFYING_TEAM_HAS_CREATE));
		}
	}

	/// <summary>
	/// In Judge mode the exit branch runs whatever ErrorId is. Room and game data are cleared
	/// before RealExitGame(true) runs.
	/// </summary>
	void ReceiveLeaveRoom(MsgBase msg)
	{
		var data = msg as MsgQTeamLeaveRoom;
		if (JudgePlayer.Inst.mode == Judge.Judge || data.ErrorId == 0)
		{
			this.RoomData = null;
			GameData = null;
			GameRunningData.Instance.RealExitGame(true);
		} 
		else if (data.ErrorId == 1)
		{
			InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINQUALIFYING_TEAM_UNKNOW_ERROR));
		}
		else if (data.ErrorId == 2)
		{
			InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINQUALIFYING_TEAM_NOT_IN_TEAM));
		}
		else if (data.ErrorId == 3)
		{
			InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINQUALIFYING_TEAM_NO_ROOM));
		}
	}

	/// <summary>
	/// Codes 4 and 6 share one text; 5 has its own.
	/// </summary>
	void ReceiveKickPlayer(MsgBase msg)
	{
		var data = msg as MsgQTeamKickPlayer;
		if (data.ErrorId == 0)
		{
		} 
		else if (data.ErrorId == 1)
		{
			InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINQUALIFYING_TEAM_UNKNOW_ERROR));
		}
		else if (data.ErrorId == 2)
		{
			InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINQUALIFYING_TEAM_NO_ONE));
		}

		else if (data.ErrorId == 3)
		{
			InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINQUALIFYING_TEAM_NO_ROOM));
		}
		else if (data.ErrorId == 5)
		{
			InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINQUALIFYING_TEAM_QUANXIAN));
		}
		else if (data.ErrorId == 4 || data.ErrorId == 6)
		{
			InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINQUALIFYING_DELETE_IN_FT));
		}
    }

  
	/// <summary>
	/// Success does nothing here; codes 1 to 7 each queue one localized text.
	/// </summary>
	void ReceiveInviteTeammateMsg(MsgBase msg)
	{
		var data = msg as MsgPlayerInviteQTeam;
		if (data.ErrorId == 0)
		{
		} 
		else if (data.ErrorId == 1)
		{
			InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINQUALIFYING_TEAM_UNKNOW_ERROR));
		}
		else if (data.ErrorId == 2)
		{
			InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINQUALIFYING_TEAM_NOT_IN_TEAM));
		}

		else if (data.ErrorId == 3)
		{
			InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINQUALIFYING_TEAM_NO_ROOM));
		}
		else if (data.ErrorId == 4)
		{
			InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINQUALIFYING_TEAM_ISNT_READING));
		}
		else if (data.ErrorId == 5)
		{
			InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINQUALIFYING_TEAM_UNLESS_JOB));
		}
		else if (data.ErrorId == 6)
		{
			InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINQUALIFYING_INVITED_OUTLINE));
		}
		else if (data.ErrorId == 7)
		{
			InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINQUALIFYING_NOT_IN_SAME_TEAM));
		}
	}
	
	/// <summary>
	/// Removes the leaving member if a room is cached. A text is queued only when the leaver is the
	/// local player, and the room refresh is always broadcast.
	/// </summary>
	void ReceiveTeammateLeaveRoom(MsgBase msg)
	{
		var data = msg as MsgQTeamLeaveRoomInfo;
		if (Instance.RoomData != null)
		{
			Instance.RoomData.MemberDatas.Remove(data.playerId);
		}
		if (data.playerId == GameProData.Inst().player.me.playerID)
		{
			InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINQUALIFYING_PLAYER_LEAVE_TEAM_ROOM));
		}
		BroadcastMsg.Instance.Broadcast(TQMsg.TQUpdataRoomData.ToString());
	}
	
	/// <summary>
	/// Outside Judge mode, a player not found in RoomData gets a text and the message is dropped.
	/// Otherwise the room record is built from the mode and map configuration with maxPlayers fixed
	/// at 10. An unknown map id returns early, before StartGame, Camp or GameData are set.
	/// </summary>
	void ReceiveGameInfo(MsgBase msg)
	{
		var gameData = msg as MsgQTeamFightInfo;
		if (Instance.FindRoomMemData(GameProData.Inst().player.me.playerID) == null &&
		    JudgePlayer.Inst.mode != Judge.Judge)
		{
			InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINQUALIFYING_TQ_ENTER_FIGHT));
			return;
		}
		var room  = new QualifyingRoomData ();
		room.roomID = gameData.photonId;
		room.gameMode	= XmlsManager.Inst.modes.getDataById(gameData.ModeId.ToString()).modeStr;
		room.modeID = gameData.ModeId;
		room.maxPlayers = 10;
		XmlMap map = XmlsManager.Inst.xmlMap.getDataById(gameData.MapId.ToString());
		if (map == null)
		{
			return;
		}
		StartGame = true;
		room.mapName = map.name;
		room.mapId = map.id.ToString();
		room.state = RoundState.Playing;
		room.matchmode = FightMatchMode.TeamQualifyingMode;
		Instance.Camp = gameData.CampId;
		GameData = room;
		
		// Weapon selection and the last room data are updated before TQGoToBattle, so listeners
		// see the new mode when they handle it.
		GameProData.Inst().equipList.BattleSelectWeaponByMode (0);
		PhotonTool.lastRoomData.gameMode = room.gameMode;
		PhotonTool.lastRoomData.modeID = room.modeID;
		BroadcastMsg.Instance.Broadcast(TQMsg.TQGoToBattle.ToString());
	}

	/// <summary>
	/// Room invites are keyed by InviteId; the same id again replaces the earlier invite.
	/// </summary>
	void ReceiveInviteToRoom(MsgBase msg)
	{
		var roomInfo = msg as MsgQTeamInviteRoomInfo;

		RoomInviteDataList[roomInfo.InviteId] = roomInfo;
		BroadcastMsg.Instance.Broadcast(TQMsg.TQUpdateRoomInviteList.ToString());
	}

	/// <summary>
	/// The ready time is stored before the match window opens, so the window can read it from
	/// Instance.
	/// </summary>
	void ReceiveRoomReadyTime(MsgBase msg)
	{
		var gameReadyTime = msg as MsgQTeamRoomReady;
		Instance.QualifyingReadyTiming = gameReadyTime.ReadyTime;
		CSUI.Core.UIManager.GetInstance().ShowWindow(HudType.WinTeamQMatchPanel, null);
	}

	/// <summary>
	/// Success sets the qualifying type to Team before opening the root window; codes 1 to 6 queue
	/// texts and others are ignored.
	/// </summary>
	void ReceiveEnterRoom(MsgBase msg)
	{
		var data = msg as MsgQTeamEnterRoom ;
		switch (data.ErrorId)
		{
			case 0:
				WinQualifying.Type = GameQualifyingType.Team;
				CSUI.Core.UIManager.GetInstance().ShowWindow(HudType.WinQulifyingRoot, null);
				break;
			
			case 1:
				InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINQUALIFYING_TEAM_UNKNOW_ERROR));
				break;
			case 2:
				InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINQUALIFYING_TEAM_ISNT_READING));
				break;
			case 3:
				InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINQUALIFYING_TEAM_PLAYER_IN_ROOM));
				break;
			case 4:
				InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINQUALIFYING_ROOM_FULL));
				break;
			case 5:
				InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINQUALIFYING_TEAM_NOT_IN_TEAM));
				break;
			case 6:
				InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINQUALIFYING_TEAM_NO_ROOM));
				break;
			
			default:
				break;
		}
	}

	/// <summary>
	/// Ready success needs no local change; codes 1 to 5 queue texts.
	/// </summary>
	void ReceiveRoomPlayerReady(MsgBase msg)
	{
		var data = msg as MsgPlayerQTeamReady;
		switch (data.ErroId)
		{
			case 0:
				break;
			case 1:
				InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINQUALIFYING_TEAM_UNKNOW_ERROR));
				break;
			case 2:
				InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINQUALIFYING_TEAM_NOT_IN_TEAM));
				break;
			case 3:
				InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINQUALIFYING_TEAM_NO_ROOM));
				break;
			case 4:
				InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINQUALIFYING_TEAM_ISNT_READING));
				break;
			case 5:
				InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINQUALIFYING_TEAM_UNLESS_JOB));
				break;
			default:
				break;
		}
	}
	
	/// <summary>
	/// Same code-to-text mapping as ReceiveRoomPlayerReady, for cancelling ready.
	/// </summary>
	void ReceiveCancelReady(MsgBase msg)
	{
		var gameData = msg as MsgPlayerQTeamCancelReady ;
		switch (gameData.ErroId)
		{
			case 0:
				break;
			case 1:
				InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINQUALIFYING_TEAM_UNKNOW_ERROR));
				break;
			case 2:
				InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINQUALIFYING_TEAM_NOT_IN_TEAM));
				break;
			case 3:
				InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINQUALIFYING_TEAM_NO_ROOM));
				break;
			case 4:
				InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINQUALIFYING_TEAM_ISNT_READING));
				break;
			case 5:
				InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINQUALIFYING_TEAM_UNLESS_JOB));
				break;
			default:
				break;
		}
	}

	/// <summary>
	/// Start success is silent here; codes 6 and 7 add their own texts to the shared 1 to 5 set.
	/// </summary>
	void ReceiveStartGame(MsgBase msg)
	{
		var gameData = msg as MsgPlayerStartQTeam ;
		switch (gameData.ErroId)
		{
			case 0:
				break;
			case 1:
				InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINQUALIFYING_TEAM_UNKNOW_ERROR));
				break;
			case 2:
				InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINQUALIFYING_TEAM_NOT_IN_TEAM));
				break;
			case 3:
				InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINQUALIFYING_TEAM_NO_ROOM));
				break;
			case 4:
				InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINQUALIFYING_TEAM_ISNT_READING));
				break;
			case 5:
				InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINQUALIFYING_TEAM_UNLESS_JOB));
				break;
			case 6:
				InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINQUALIFYING_LACK_PLAYER));
				break;
			case 7:
				InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINQUALIFYING_CANT_START));
				break;
			default:
				break;
		}	
	}

	/// <summary>
	/// On success TeamData is cleared, the team id becomes -1, the quitting player's id is taken
	/// off HaveInviteList and the dismiss event fires. RoomData is not touched here, unlike
	/// LeaveTeam.
	/// </summary>
	void ReceiveQuitTeamQ(MsgBase msg)
	{
		var msgData = msg as MsgQualifyingTeamQuit;
	    switch (msgData.ErrorId)
	    {
		    case 0:
			    Instance.TeamData = null;
			    PlayerTeamId = -1;
			    RemoveInviteListById(msgData.PlayerId);
			    BroadcastMsg.Instance.Broadcast(SeasonTeamPanelMsg.TQDismissTeamSuc.ToString());
			    
			    break;
		    case 1:
			    InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINQUALIFYING_TEAM_UNKNOW_ERROR));

			    break;
		    case 2:
			    InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINQUALIFYING_TEAM_NOT_IN_TEAM));
			    break;
		    case 3:
			    InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINQUALIFYING_TEAM_NO_ROOM));
			    break;
	    }
	}


	/// <summary>
	/// Code 4 also broadcasts TQRrefreshSearchItem with the TeamId, so the matching search entry
	/// can update its full state.
	/// </summary>
	void ReceiveApplyJoinTeamQ(MsgBase msg)
	{
		var msgData = msg as MsgApplyQualifyingTeamJoin;

		switch (msgData.ErrorId)
		{
			case 0:
				break;
			case 1:
				InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINQUALIFYING_TEAM_UNKNOW_ERROR));
				break;
			case 2:
				InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINQUALIFYING_TEAM_NO_ROOM));
				break;
			case 3:
				InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINQUALIFYING_TEAM_EXIST_MEMBER));
				break;
			case 4:
				InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINQUALIFYING_TEAM_FULL));
				BroadcastMsg.Instance.Broadcast(TQMsg.TQRrefreshSearchItem.ToString(), msgData.TeamId);
				break;
			case 5:
				InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINQUALIFYING_INVITE_LIST_FULL));
				break;
		}
	}

    /// <summary>
    /// A successful join clears invite states, shows the success text and opens the qualifying root
    /// window in Team mode, as ReceiveEnterRoom does.
    /// </summary>
    void ReceiveJoinTeamQ(MsgBase msg)
    {
	    var msgData = msg as MsgQualifyingTeamJoin;
	    switch (msgData.ErrorId)
	    {
		    case 0:
				ClearInviteStateList();

				InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINQUALIFYING_JOIN_SUCCESS));
			    WinQualifying.Type = GameQualifyingType.Team;
			    CSUI.Core.UIManager.GetInstance().ShowWindow(HudType.WinQulifyingRoot, null);
			    break;
		    case 1:
			    InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINQUALIFYING_TEAM_UNKNOW_ERROR));
			    break;
		    case 2:
			    InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINQUALIFYING_TEAM_EXIST_MEMBER));
			    break;
		    case 3:
			    InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINQUALIFYING_TEAM_FULL));
			    break;
		    case 4:
			    InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINQUALIFYING_TEAM_NO_TEAM));
			    break;
	    }
    }

    /// <summary>
    /// Adds the message, then trims the oldest. With the limit of 10, the 11th message brings Count
    /// to 11 and index 0 is removed, back to 10.
    /// </summary>
    void OnMsgChatTeam(MsgBase msg)
    {
	    var chatTeam = msg as MsgReceiveTeamQualifyingChatTeam;
	    Chats.Add(chatTeam);
	    if (Chats.Count > MaxQualifyingChatLength)
	    {
		    Chats.RemoveAt(0);
	    }
	    BroadcastMsg.Instance.Broadcast(TQMsg.TQUpdateRoomChat.ToString());
    }

    /// <summary>
    /// Linear scan of HaveInviteList; true only while the five-second timer for that id has not yet
    /// fired.
    /// </summary>
    public bool HaveInvited(int id)
    {
	    for (int i = 0; i < HaveInviteList.Count; i++)
	    {
		    if (id == HaveInviteList[i])
		    {
			    return true;
		    }
	    }
	    return false;
    }

    /// <summary>
    /// False when no leader is cached; otherwise compares the id with the cached leader's PlayerId.
    /// </summary>
    public bool IsTeamLeader(int playerId)
    {
	    if (TeamLeader != null && playerId == TeamLeader.PlayerId)
	    {
		    return true;
	    }
	    return false;
    }

    /// <summary>
    /// Scans the keys for id and returns that entry's State; ids with no entry count as Free.
    /// </summary>
    public InviteToBattleState GetInviteState(int id)
    {
	    foreach (var data in InviteStateList.Keys)
	    {
		    if (data == id)
		    {
			    return InviteStateList[data].State;
		    }
	    }
	    return InviteToBattleState.Free;
    }

    public void ClearInviteStateList()
    {
	    InviteStateList.Clear();
    }
    
    /// <summary>
    /// Adds or overwrites the state stored for this key.
    /// </summary>
    public void AddToInviteList(int teamId, InviteFriendState inviteState)
    {
	    InviteStateList[teamId] = inviteState;
    }

    /// <summary>
    /// Returns null when no room is cached, its member map is null or the id is not a key.
    /// </summary>
    public QTeamRoomMemberData FindRoomMemData(int id)
    {
	    if (this.RoomData != null && this.RoomData.MemberDatas != null)
	    {
		    if (this.RoomData.MemberDatas.ContainsKey(id))
		    {
			    return this.RoomData.MemberDatas[id];
		    }
	    }
	    return null;
    }

    /// <summary>
    /// Linear search of the team snapshot by PlayerId; null when there is no team, no member list
    /// or no match.
    /// </summary>
    public QualifyTeamMemberData FindTeamMemberData(int id)
    {
	    if (TeamData != null && TeamData.PersonDatas != null)
	    {
		    int i = 0;
		    for (; i < TeamData.PersonDatas.Count; i++)
		    {
			    QualifyTeamMemberData memData = TeamData.PersonDatas[i];
			    if (memData.PlayerId == id)
			    {
				    return memData;
			    }
		    }
	    }
	    return null;
    }

    /// <summary>
    /// Clears the room invites, then posts notify message 7103, the same id ClearTeamQBeInviteList
    /// uses.
    /// </summary>
    public void ClearTeamQRoomInviteList()
    {
	    RoomInviteDataList.Clear();
	    ReceiveNotify.AddMessage(7103);
    }
    /// <summary>
    /// Clears team invitations and posts the same notify id as the room invite clear.
    /// </summary>
    public void ClearTeamQBeInviteList()
    {
	    TeamBeInviteList.Clear();
	    ReceiveNotify.AddMessage(7103);
    }

    /// <summary>
    /// Removal uses the stored message's TeamId, so an entry whose stored value is null stays in
    /// the map.
    /// </summary>
    public void RemoveBeInviteItem(int teamId)
    {
	    if (TeamBeInviteList.ContainsKey(teamId))
	    {
		    MsgInviteQualifyingTeamPlayerInfo data = TeamBeInviteList[teamId];
		    if (data != null)
		    {
			    TeamBeInviteList.Remove(data.TeamId);
			}
	    }
    }

    /// <summary>
    /// Copies the member values into an array and matches on each member's PlayerId rather than on
    /// the dictionary key; false when no room is cached.
    /// </summary>
    public bool IsRoomer(int playerId)
    {
	    if (this.RoomData != null)
	    {
		    QTeamRoomMemberData[] memberArr = new QTeamRoomMemberData[this.RoomData.MemberDatas.Count];
		    this.RoomData.MemberDatas.Values.CopyTo(memberArr, 0);
		    for (int i = 0; i < memberArr.Length; i++)
		    {
			    QTeamRoomMemberData memData = memberArr[i];
			    if (memData != null && memData.PlayerId == playerId)
			    {
				    return true;
			    }
		    }
	    }
	    return false;
    }

    /// <summary>
    /// Removes only the first occurrence of the id.
    /// </summary>
    public void RemoveInviteListById(int playerId)
    {
	    for (int i = 0; i < HaveInviteList.Count; i++)
	    {
		    int id = HaveInviteList[i];
		    if (id == playerId)
		    {
			    HaveInviteList.RemoveAt(i);
			    break;
		    }
	    }
    }

    /// <summary>
    /// Counts the chat cooldown down by the frame time and clamps it at 0. With 2 s left and 0.5 s
    /// frames, it reaches 0 after four frames.
    /// </summary>
    private void ChatLogic()
    {
	    _chatTiming -= Time.deltaTime;
	    if (_chatTiming < 0f)
	    {
		    _chatTiming = 0f;
	    }
    }
    
    /// <summary>
    /// Rejects while the cooldown is running, then validates the text. A NAME_FAIL_STRING result
    /// shows the name-fail tip; any other failure shows the number tip. On success the send request
    /// is built and the 2 s cooldown starts, so a second send 1.5 s later is refused.
    /// </summary>
    public bool ReqSendChat(string val)
    {
	    if (_chatTiming > 0f)
	    {
		    InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINQUALIFYING_SEND_CHAT_FREQUENTLY));
		    return false;
	    }
	    // Initial value only; CheckStringIsOk may set it through ref before the branch below reads
	    // it.
	    MiNiTipsType error = MiNiTipsType.NAME_FAIL_NUMBER;
	    if (!GameStaticData.CheckStringIsOk(val, ref error))
	    {
		    if (error == MiNiTipsType.NAME_FAIL_STRING)
		    {
			    TipExpand.AddTipMsg(this,TipType.DEFAULT,new object[]{LanguageManager.GetText(LanguageKey.ROLE_CREATE_NAME_FAIL)});
		    }
		    else
		    {
			    TipExpand.AddTipMsg(this,TipType.DEFAULT,new object[]{LanguageManager.GetText(LanguageKey.ROLE_CREATE_NAME_NUMBER)});
		    }
		    return false;
	    }
	    var wo = new NetSendTQChatQualifyingTeam(val);
	    _chatTiming = 2f;
	    return true;
    }

	/// <summary>
	/// Drops team and room data; the team id becomes 0 here, not the -1 used by dismiss and quit.
	/// </summary>
	private void LeaveTeam()
	{
		Instance.TeamData = null;
		Instance.RoomData = null;
		Instance.PlayerTeamId = 0;
	}
	
    /// <summary>
    /// autoEscape is true when the local player is in the room with state 0. The dialog appears
    /// only when conditionJudge is false and autoEscape is false, so the default call does nothing.
    /// Confirm runs GotoQualifyingGame and cancel runs ExitQualifyingGame.
    /// </summary>
    public void JudgeEscape(bool conditionJudge = true)
    {
	    QTeamRoomMemberData member = Instance.FindRoomMemData(GameProData.Inst().player.me.playerID);
	    bool autoEscape = false;
	    if (member != null && member.state == 0)
	    {
		    autoEscape = true;
	    }

	    if (!conditionJudge && !autoEscape)
	    {
		    HudManager.Instance.CloseHud(HudType.WinActivityPicsPop);
		    string tips = LanguageManager.GetText("WINQUALIFYING_PROXY_TIP_7");
			TipExpand.AddTipMsg(this, TipType.DialogBox, new object[] {tips}, GotoQualifyingGame, ExitQualifyingGame);
	    }
    }

    /// <summary>
    /// Re-sends the go-to-battle event only while game data from ReceiveGameInfo is still cached.
    /// </summary>
    private void GotoQualifyingGame(object obj)
    {
	    if (Instance.GameData != null)
	    {
		    BroadcastMsg.Instance.Broadcast(TQMsg.TQGoToBattle.ToString());
	    }
    }

    /// <summary>
    /// Builds the leave-room request; ReceiveLeaveRoom handles the reply and does the exit and
    /// clean-up.
    /// </summary>
    private void ExitQualifyingGame(object obj)
    {
	     var quit = new NetSendQTeamLeaveRoom();
    }
}
