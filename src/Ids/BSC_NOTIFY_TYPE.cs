/// <summary>
/// Ids and constants read through BSC_NOTIFY_TYPE.*.
/// </summary>
public enum BSC_NOTIFY_TYPE
{
    SKIN = 30800,
}
