/// <summary>
/// Ids read through EQuality.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum EQuality
{
    common = 0,
    premium = 1,
    exquisite = 2,
    extraordinary = 3,
}
