/// <summary>
/// Ids read through MsgDefine.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum MsgDefine
{
    QTEAM_UPDATE_PLAYER_NAME = 25400,
    QTEAM_UPDATE_ICON = 25401,
    QTEAM_FIGHTTEAM = 25402,
}
