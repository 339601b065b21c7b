/// <summary>
/// Ids read through MsgErrorBaseIDDefine.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum MsgErrorBaseIDDefine
{
    BASE_EVENT_PLAYER_GETINFO = 32400,
}
