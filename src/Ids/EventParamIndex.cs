/// <summary>
/// Ids and constants read through EventParamIndex.*.
/// </summary>
public enum EventParamIndex
{
    Max = 0,
    DamageType = 1,
    DamageAttriType = 2,
    DamageValue = 3,
    PlayerType = 4,
}
