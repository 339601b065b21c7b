/// <summary>
/// Ids read through Melee.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum Melee
{
    HURT = 0,
    RANGE = 1,
    ATKSPEED = 2,
}
