/// <summary>
/// Ids and constants read through UAVDamageValueType.*.
/// </summary>
public enum UAVDamageValueType
{
    HitPercent = 0,
}
