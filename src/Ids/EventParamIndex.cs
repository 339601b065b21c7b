/// <summary>
/// Ids read through EventParamIndex.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum EventParamIndex
{
    Max = 0,
    DamageType = 1,
    DamageAttriType = 2,
    DamageValue = 3,
    PlayerType = 4,
}
