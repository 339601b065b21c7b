/// <summary>
/// Ids and constants read through EventParamDamageType.*.
/// </summary>
public enum EventParamDamageType
{
    HitPerformance = 0,
}
