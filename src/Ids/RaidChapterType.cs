/// <summary>
/// Ids and constants read through RaidChapterType.*.
/// </summary>
public enum RaidChapterType
{
    HARD = 0,
    NORMAL = 1,
    HELL = 2,
}
