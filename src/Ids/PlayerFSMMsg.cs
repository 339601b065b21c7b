/// <summary>
/// Ids and constants read through PlayerFSMMsg.*.
/// </summary>
public enum PlayerFSMMsg
{
    /// <summary>
    /// Apart from PLAYER_EFFECT_SENARIO_PLAY (21603) and the IDLE and RELOAD entries (21605 to
    /// 21608), each member takes its number from Combat.Enum or Combat.CustomActionConst.
    /// </summary>
    BEGIN_IDLE = (int)Combat.Enum.InternalEvent.CTRL_ANIM_Fire,
    SET_STATE = (int)Combat.Enum.InternalNet.Rpc_UpperAnim,
    SKIN = Combat.CustomActionConst.GetCombatSkin,
    PLAYER_EFFECT_SENARIO_PLAY = 21603,
    FIRE_START = (int)Combat.Enum.InternalEvent.CTRL_STATE_PLAY_NEXT,
    IDLE = 21605,
    RELOAD = 21606,
    RELOAD_LOOP = 21607,
    RELOAD_OUT = 21608,
    CHANGE_WPON = (int)Combat.Enum.InternalEvent.CTRL_ANIM_FireOut,
}
