/// <summary>
/// Ids and constants read through EGameMsgCode.*.
/// </summary>
public enum EGameMsgCode
{
    MSG_UAV_GUNGOUP_SUCCESS = 7304,
    MSG_UAV_SKILLUNLOCK = 7236,
    MSG_UAV_SKILLSETTING = 7238,
    MSG_REMOVE_ITEM = 7126,
    MSG_PROP_DATA = 7222,
}
