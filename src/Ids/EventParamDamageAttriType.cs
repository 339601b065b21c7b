/// <summary>
/// Ids read through EventParamDamageAttriType.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum EventParamDamageAttriType
{
    GetPerValue = 0,
}
