/// <summary>
/// Ids and constants read through MsgID.*.
/// </summary>
public enum MsgID
{
    /// <summary>
    /// Numbers are not in order and come from several blocks. The C_S_ team entries mostly use odd
    /// numbers from 5101 to 5123; C_S_OFFSTATE_QTEAM_REP is 5351, and the remaining ones lie
    /// outside that block.
    /// </summary>
    ReceivePlayerLeftMirrorRoom = 6106,
    ReceiveLeftMirrorTeamRoom = 20101,
    ReceiveLeftCrosssvrRoom = 20102,
    ReceivePlayerKickData = 7830,
    ReceivePlayerGagData = 7832,
    ReceivePlayerDeblocking = 7828,
    C_S_ACCEPP_QTEAM = 5117,
    C_S_CHAT_QTEAM = 5113,
    C_S_CREATE_QTEAM = 5101,
    C_S_INVITE_QTEAM = 5115,
    C_S_KICK_QTEAM = 5105,
    C_S_LEAVE_QTEAM = 5103,
    C_S_NOT_READY_QTEAM = 5109,
    C_S_OFFSTATE_QTEAM_REP = 5351,
    C_S_CANCEL_PQMATCH = 5119,
    C_S_QTEAM_MODE = 5123,
    C_S_ADD_PQMATCH = 5111,
    C_S_QTEAM_RANK = 11009,
    C_S_REFUSE_QTEAM = 20118,
    C_S_READY_QTEAM = 5107,
    C_S_QTEAM_CHAT = 12319,
    C_S_PQTEAM_RANK = 12127,
    /// <summary>
    /// The four CLIENT_PKG entries take the consecutive numbers 20122 to 20125.
    /// </summary>
    CLIENT_PKG_CONNECTED = 20122,
    CLIENT_PKG_CONNECT_FAILED = 20123,
    CLIENT_PKG_LOST = 20124,
    CLIENT_PKG_SEND_FAILED = 20125,
}
/// <summary>
/// Ids and constants read through MSGID.*.
/// </summary>
public enum MSGID
{
    /// <summary>
    /// MsgID, MSGID and MsgId differ only in letter case, and C# treats them as three separate
    /// types with their own members.
    /// </summary>
    MSGID_S2C_ESANNOUNCEMENT = 31700,
    MSGID_S2C_MARQUEE_ANNOUNCEMENT = 31701,
    MSGID_S2C_MARQUEE = 31702,
}
/// <summary>
/// Ids and constants read through MsgId.*.
/// </summary>
public enum MsgId
{
    /// <summary>
    /// Consecutive numbers from 36300 to 36306, one per member.
    /// </summary>
    NMSG_PP_GVGBATTLEINFO = 36300,
    NMSG_PP_FIERG_CHAT = 36301,
    NMSG_PP_GVGCREATETEAM_NOTICE = 36302,
    NMSG_PP_CANCELMATCH_NOTIFY = 36303,
    NMSG_PP_GVGROMM_WITHDRAW_RESULT = 36304,
    NMSG_PP_GVGROOMPLAYERS_RESP = 36305,
    NMSG_PP_3002_STARTMATCH_NOTIFY = 36306,
}
