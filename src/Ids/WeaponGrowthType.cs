/// <summary>
/// Ids and constants read through WeaponGrowthType.*.
/// </summary>
public enum WeaponGrowthType
{
    Destroy = 0,
}
