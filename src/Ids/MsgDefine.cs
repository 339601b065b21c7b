/// <summary>
/// Ids and constants read through MsgDefine.*.
/// </summary>
public enum MsgDefine
{
    QTEAM_UPDATE_PLAYER_NAME = 25400,
    QTEAM_UPDATE_ICON = 25401,
    QTEAM_FIGHTTEAM = 25402,
}
