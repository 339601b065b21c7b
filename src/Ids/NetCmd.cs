/// <summary>
/// Ids and constants read through NetCmd.*.
/// </summary>
public enum NetCmd
{
    SMSG_JUDGE_FINDPLAYER = 6144,
    SMSG_JUDGE_FINDROOM = 6146,
    SMSG_JUDGE_FINDMODEMAP = 6148,
    FFETSS = 25103,
    FFHDSS = 25104,
    FFXLSS = 25105,
}
