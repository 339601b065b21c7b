/// <summary>
/// Ids and constants read through MessageID.*.
/// </summary>
public enum MessageID
{
    /// <summary>
    /// The Req entries are not in number order. The team requests use odd numbers in 3101 to 3109,
    /// 3201 to 3205 and 3301 to 3307, the guild rename is 3129, and the honor shop uses 5401 and
    /// 5403.
    /// </summary>
    ReqMsgGuildRename = 3129,
    ReqTeamAppointMember = 3305,
    ReqTeamCreateTeam = 3101,
    ReqTeamDeleteTeam = 3103,
    ReqHonorShopBuy = 5401,
    ReqHonorShopRefresh = 5403,
    ReqTeamAgreeMemberJoin = 3203,
    ReqTeamDeleteMember = 3301,
    ReqTeamExit = 3303,
    ReqTeamExpandMember = 3109,
    ReqTeamJoinTeam = 3201,
    ReqTeamLevelUpdate = 3105,
    ReqTeamRejectMemberJoin = 3205,
    ReqTeamSwapCaptain = 3307,
    ReqTeamUpdateNotice = 3107,
    /// <summary>
    /// BeHitShow takes the number of UIFightEvent.REFRESH_BEHIT_SHOW through an int cast.
    /// </summary>
    BeHitShow = (int)UIFightEvent.REFRESH_BEHIT_SHOW,
    PlayerACERank = 21016,
    AddText = 21017,
    ShowSYSInfo = 21018,
    TouchPosition = 21019,
    RefreshTouchPartPosition = 21020,
}
/// <summary>
/// Ids and constants read through MessageId.*.
/// </summary>
public enum MessageId
{
    /// <summary>
    /// MessageID and MessageId differ only in letter case and are separate types. Here two members
    /// take numbers from ReceiveNotifyType and one from ReceiveNotify.NetEvent.
    /// </summary>
    GET_BLACKMARKET_RMB_DATA = ReceiveNotifyType.Market,
    GET_BLACKMARKET_DIMOND_DATA = ReceiveNotify.NetEvent.Event_BuyDiamond,
    UPDATE_BLACKMARKET_DATA = 24,
    GET_HAPPY_COMPETITION_DATA = 23603,
    GET_HAPPY_COMPETITION_DATA_REWARD = 22,
    UPDATE_QUESTION_SERVER_DATA = ReceiveNotifyType.QuestionInfo,
}
