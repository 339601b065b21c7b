/// <summary>
/// Ids and constants read through ECombatFunc.*.
/// </summary>
public enum ECombatFunc
{
    Reborn = 27500,
    Kick = (int)Combat.Enum.InternalEvent.CTRL_KickLeg,
    Crouch = 27502,
    Jump = 27503,
    Silent = 27504,
    RoleFalling = NTDefine.OnFall,
}
