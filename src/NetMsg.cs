// Broadcast keys of server messages, each the id its NetReceive* handler is dispatched and broadcast under.

/// <summary>
/// Listeners use ((ushort)NetMsg.X).ToString(), the key MsgSender broadcasts the message under.
/// </summary>
public enum NetMsg : ushort
{
    EquitItemUpDate = 7402,                                 // NetReceiveShopBuyGoods
    MsgGuildIconLock = 3128,                                // NetReceiveGuildIconLock
    MSG_SEND_ADD_FRIEND_LIST = 8892,                        // NetReceiveApplyAddsFriendOther
    MSG_REVEIVE_ADD_MATCH_QUALFING = 5002,                  // NetReceiveQualifyingTeam
    MSG_REVEIVE_REMOVE_MATCH_QUALFING = 5004,               // NetReceiveRemoveQualifyingTeam
    MSG_REVEIVE_QUALFING_INVITE_MEMBER = 5006,              // NetReceiveMatchQualifyingPerson
    MSG_RECEIVE_READY = 5008,                               // NetReceiveReadyMsg
    MSG_RECEIVE_CANCEL_READY = 5010,                        // NetReceiveNotReadyMsgTeam
    MSG_RECEIVE_QUALIFYING_CHAT_TEAM = 5012,                // NetReceiveQualifyingChatTeam
    MSG_GET_TEAM_QUALIFYING_DATA = 5014,                    // NetReceiveMatchQualifyingTeam
    MSG_QUALIFYING_READY_TIME = 5016,                       // NetReceiveQualifyingReadyTime
    MSG_QUALIFYING_BE_REFUSED_INVITE = 5018,                // NetReceiveQualifyingBeRefusedInvite
    MSG_QUALIFYING_MATCH_INFO = 5020,                       // NetReceiveQualifyingMatchInfo
    MSG_QUALIFYING_MATCH_TIME_OUT = 5022,                   // NetReceiveQualifyingMatchTimeOut
    MSG_RECEIVE_CREATE_QUALIFYING = 5102,                   // NetReveiveCreateQualyfingTeam
    MSG_RECEIVE_LEAVE_QUALIFYING = 5104,                    // NetReceiveLeaveQualifyingLeftTeam
    MSG_RECEIVE_KICK_QUALIFYING = 5106,                     // NetReceiveKickQualifyingTeam
    MSG_RECEIVE_READY_QUALIFYING = 5108,                    // NetReceiveReadyQualifyingTeam
    MSG_RECEIVE_CANCEL_READY_QUALIFYING = 5110,             // NetReceiveNotReadyQualifyingTeam
    MSG_RECEIVE_QUALIFYING_MATCH = 5112,                    // NetReceiveQualifyingMatchTeam
    MSG_RECEIVE_CHAT_QUALIFYING_TEAM = 5114,                // NetReceiveChatQualifyingTeam
    MSG_RECEIVE_INVITE_QUALIFYING_TEAM = 5116,              // NetReceiveInviteQualifyingTeam
    MSG_RECEIVE_ACCEPTED_INVITE_QUALIFYING_TEAM = 5118,     // NetReceiveAcceptedInviteQualifyingTeam
    MSG_RECEIVE_CANCEL_QUALIFYING_MATCH = 5120,             // NetReceiveQualifyingCancleMatch
    MSG_QUALIFYING_CANCEL_MATCH = 5120,                     // NetReceiveQualifyingCancleMatch
    MSG_QUALIFYING_ENTER_FIGHT = 5220,                      // NetReceiveQualifyingEnterFight
    MSG_QUALIFYING_GAME_DATA = 5300,                        // NetReceiveQualifyingGameData
    MSG_QUALIFYING_ESCAPE_TIME = 5302,                      // NetReceiveQualifyingEscapeTime
    MSG_QUALIFYING_PLAYER_STATE = 5304,                     // NetReceiveQualifyingPlayerState
    MSG_OFFLINE_REMIND_ENTER_QUALIFYING_GAME = 5306,        // NetReceiveOfflineRemindEnterQualifyingGame
    MSG_QUALIFYING_SCORE_DATA = 5308,                       // NetReceiveQualifyingScoreData
    MSG_QUALIFYING_WEEK_HONOR_DATA = 5310,                  // NetReceiveQualifyingWeekHonorData
    MSG_GET_QUALIFYING_RANK_DATA = 11010,                   // NetReceiveQualifyingRankData
}
