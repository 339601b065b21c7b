/// <summary>
/// Ids and constants read through MsgDefine.*.
/// </summary>
public enum MsgDefine
{
    QTEAM_UPDATE_PLAYER_NAME = 12114,
    QTEAM_UPDATE_ICON = 12112,
    QTEAM_FIGHTTEAM = 25402,
}
