/// <summary>
/// Ids read through ECombatFunc.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum ECombatFunc
{
    Reborn = 27500,
    Kick = 27501,
    Crouch = 27502,
    Jump = 27503,
    Silent = 27504,
    RoleFalling = 27505,
}
