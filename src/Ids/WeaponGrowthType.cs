/// <summary>
/// Ids read through WeaponGrowthType.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum WeaponGrowthType
{
    Destroy = 0,
}
