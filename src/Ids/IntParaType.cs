/// <summary>
/// Ids and constants read through IntParaType.*.
/// </summary>
public enum IntParaType
{
    UpperState = 27800,
    LowerState = 27801,
}
