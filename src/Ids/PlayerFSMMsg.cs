/// <summary>
/// Ids and constants read through PlayerFSMMsg.*.
/// </summary>
public enum PlayerFSMMsg
{
    BEGIN_IDLE = 21600,
    SET_STATE = 21601,
    SKIN = 21602,
    PLAYER_EFFECT_SENARIO_PLAY = 21603,
    FIRE_START = 21604,
    IDLE = 21605,
    RELOAD = 21606,
    RELOAD_LOOP = 21607,
    RELOAD_OUT = 21608,
    CHANGE_WPON = 21609,
}
