/// <summary>
/// Ids and constants read through RankMsg.*.
/// </summary>
public enum RankMsg
{
    SetMain = 26300,
}
