/// <summary>
/// Ids read through MsgId.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum MsgId
{
    NMSG_PP_GVGBATTLEINFO = 36300,
    NMSG_PP_FIERG_CHAT = 36301,
    NMSG_PP_GVGCREATETEAM_NOTICE = 36302,
    NMSG_PP_CANCELMATCH_NOTIFY = 36303,
    NMSG_PP_GVGROMM_WITHDRAW_RESULT = 36304,
    NMSG_PP_GVGROOMPLAYERS_RESP = 36305,
    NMSG_PP_3002_STARTMATCH_NOTIFY = 36306,
}
