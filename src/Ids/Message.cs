/// <summary>
/// Ids and constants read through Message.*.
/// </summary>
public class Message
{
    /// <summary>
    /// Ids run from 35400 to 35410, one per entry in the order written, and none is taken from
    /// another table.
    /// </summary>
    public const int UI_PVP_EntyenBattle = 35400;
    public const int UI_PVP_RequestRoomLockTimeStamp = 35401;
    public const int UI_PVP_UpdateRoomUnlockTimeStamp = 35402;
    public const int UI_PVP_UpDownGun = 35403;
    public const int UI_PVP_AddGun = 35404;
    public const int UI_PVP_LeaderGun = 35405;
    public const int UI_PVP_Swich_Team = 35406;
    public const int UI_PVP_GAME_TotalEnd = 35407;
    public const int UI_PVP_SelfScoreNotify = 35408;
    public const int UI_PVP_ACERANK_NOTIFY = 35409;
    public const int UI_PVP_GAME_SuperGun = 35410;
}
