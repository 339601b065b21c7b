/// <summary>
/// Ids and constants read through Melee.*.
/// </summary>
public enum Melee
{
    HURT = 0,
    RANGE = 1,
    ATKSPEED = 2,
}
