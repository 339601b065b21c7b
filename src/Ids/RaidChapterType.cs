/// <summary>
/// Ids read through RaidChapterType.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum RaidChapterType
{
    HARD = 0,
    NORMAL = 1,
    HELL = 2,
}
