/// <summary>
/// Ids read through EGameMsgCode.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum EGameMsgCode
{
    MSG_UAV_GUNGOUP_SUCCESS = 34900,
    MSG_UAV_SKILLUNLOCK = 34901,
    MSG_UAV_SKILLSETTING = 34902,
    MSG_REMOVE_ITEM = 34903,
    MSG_PROP_DATA = 34904,
}
