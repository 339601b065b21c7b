// Broadcast keys of server messages, each the id its NetReceive* handler is dispatched and broadcast under.

/// <summary>
/// Listeners use ((ushort)NetEvent.X).ToString(), the key MsgSender broadcasts the message under.
/// </summary>
public enum NetEvent : ushort
{
    ENM_SEND_RECHARGE_FEEDBACK = 7034,          // NetReceiveActivityRecharge
    GAME_BUYITEMCO = 8802,                      // NetReceiveBuyItemCo
    GAME_ERD = 6884,                            // NetReceiveRaidReborns
    GAME_STARTTO = 6882,                        // NetReceiveStartGameTo
    GAME_TOCODE = 1802,                         // NetReceiveLoginGameToCode
    NOT_PUBLIC_CHAT = 7688,                     // NetReceiveNewPublicChat
    NOT_TEAM_CHAT = 7690,                       // NetReceiveNewTeamChat
    RAS_RAID_GETDATA = 6150,                    // NetReceiveBattleResultInfo
    RES_ACTIVITY_LANDING_PRIZE = 7764,          // NetReceiveActivityRewardGetResult
    RES_ACTIVITY_REWARD_DATA = 7752,            // NetReceiveActivityRewardData
    RES_ACTIVITY_REWARD_PROGRESS = 7762,        // NetReceiveActivityRewardProgress
    RES_ACTIVITY_SHOW = 7750,                   // NetReceiveActivityShow
    RES_LANDING_PRIZE = 7278,                   // NetReceiveActivityLandingPrizeOpen
}
