/// <summary>
/// Ids read through UAVDamageValueType.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum UAVDamageValueType
{
    HitPercent = 0,
}
