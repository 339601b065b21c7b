/// <summary>
/// Ids and constants read through EGameMsgCode.*.
/// </summary>
public enum EGameMsgCode
{
    MSG_UAV_GUNGOUP_SUCCESS = 34900,
    MSG_UAV_SKILLUNLOCK = 34901,
    MSG_UAV_SKILLSETTING = 34902,
    MSG_REMOVE_ITEM = 34903,
    MSG_PROP_DATA = 34904,
}
