/// <summary>
/// Ids and constants read through Weaponsoft.*.
/// </summary>
public enum Weaponsoft
{
    PLAYERINFO = 0,
}
