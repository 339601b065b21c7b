/// <summary>
/// Ids and constants read through EQuality.*.
/// </summary>
public enum EQuality
{
    common = 0,
    premium = 1,
    exquisite = 2,
    extraordinary = 3,
}
