/// <summary>
/// Ids and constants read through MessageID.*.
/// </summary>
public enum MessageID
{
    ReqMsgGuildRename = 21000,
    ReqTeamAppointMember = 21001,
    ReqTeamCreateTeam = 21002,
    ReqTeamDeleteTeam = 21003,
    ReqHonorShopBuy = 5401,
    ReqHonorShopRefresh = 5403,
    ReqTeamAgreeMemberJoin = 21006,
    ReqTeamDeleteMember = 21007,
    ReqTeamExit = 21008,
    ReqTeamExpandMember = 21009,
    ReqTeamJoinTeam = 21010,
    ReqTeamLevelUpdate = 21011,
    ReqTeamRejectMemberJoin = 21012,
    ReqTeamSwapCaptain = 21013,
    ReqTeamUpdateNotice = 21014,
    BeHitShow = 21015,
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
    GET_BLACKMARKET_RMB_DATA = ReceiveNotifyType.Market,
    GET_BLACKMARKET_DIMOND_DATA = ReceiveNotify.NetEvent.Event_BuyDiamond,
    UPDATE_BLACKMARKET_DATA = 24,
    GET_HAPPY_COMPETITION_DATA = 23603,
    GET_HAPPY_COMPETITION_DATA_REWARD = 22,
    UPDATE_QUESTION_SERVER_DATA = ReceiveNotifyType.QuestionInfo,
}
