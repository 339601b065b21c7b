/// <summary>
/// Ids and constants read through RaidChapterType.*.
/// </summary>
public enum RaidChapterType
{
    HARD = 2,
    NORMAL = 1,
    HELL = 3,
}
