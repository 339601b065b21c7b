/// <summary>
/// Ids read through ERaidModeType.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum ERaidModeType
{
    RMT_PvE = 0,
}
