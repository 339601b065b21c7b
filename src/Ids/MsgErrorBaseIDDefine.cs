/// <summary>
/// Ids and constants read through MsgErrorBaseIDDefine.*.
/// </summary>
public enum MsgErrorBaseIDDefine
{
    BASE_EVENT_PLAYER_GETINFO = 32400,
}
