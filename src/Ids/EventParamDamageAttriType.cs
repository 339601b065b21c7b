/// <summary>
/// Ids and constants read through EventParamDamageAttriType.*.
/// </summary>
public enum EventParamDamageAttriType
{
    GetPerValue = 0,
}
