/// <summary>
/// Ids read through Weaponsoft.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum Weaponsoft
{
    PLAYERINFO = 0,
}
