/// <summary>
/// Ids read through EventParamDamageType.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum EventParamDamageType
{
    HitPerformance = 0,
}
