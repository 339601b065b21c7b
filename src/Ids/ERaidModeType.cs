/// <summary>
/// Ids and constants read through ERaidModeType.*.
/// </summary>
public enum ERaidModeType
{
    RMT_PvE = 0,
}
