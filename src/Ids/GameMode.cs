/// <summary>
/// Game modes: indexes of the per-mode records, names compared with mode strings, the shield mode numbers 503 to 505, and two mode notifications.
/// </summary>
public enum GameMode
{
    PVP = 0,
    Guide = 1,
    Wl = 2,
    Bot = 3,
    FshFightChangeWpon = EventNotifyType.RefreshFightRunData,
    PVP_ChangeCtrlModeRefreshUI = 36401,
    GameModeChangeGunNormal = 503,
    GameModeChangeGunPercent = 504,
    GameModeChangeGunTest = 505,
}
