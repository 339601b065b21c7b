/// <summary>
/// Ids read through IntParaType.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum IntParaType
{
    UpperState = 27800,
    LowerState = 27801,
}
