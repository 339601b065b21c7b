/// <summary>
/// Ids read through BSC_NOTIFY_TYPE.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum BSC_NOTIFY_TYPE
{
    SKIN = 30800,
}
