/// <summary>
/// Mode names compared through ToString().
/// </summary>
public enum ModeType
{
    Gost = 0,
}
