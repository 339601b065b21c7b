/// <summary>
/// Ids read through WeaponSubType.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum WeaponSubType
{
    ST_SR = 30,
}
