/// <summary>
/// Ids and constants read through WeaponSubType.*.
/// </summary>
public enum WeaponSubType
{
    ST_SR = 30,
}
