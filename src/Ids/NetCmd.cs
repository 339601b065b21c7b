/// <summary>
/// Ids and constants read through NetCmd.*.
/// </summary>
public enum NetCmd
{
    SMSG_JUDGE_FINDPLAYER = 25100,
    SMSG_JUDGE_FINDROOM = 25101,
    SMSG_JUDGE_FINDMODEMAP = 25102,
    FFETSS = 25103,
    FFHDSS = 25104,
    FFXLSS = 25105,
}
