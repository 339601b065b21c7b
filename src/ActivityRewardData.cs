using CS.Net;

/// <summary>
/// One reward of an activity as the server lists it: what it asks (behaviour and params), the
/// reward before it, up to two items with counts, and its text.
/// </summary>
public class ActivityRewardData
{
    public int Id;
    public int ActivityId;
    public int BehaviorId;
    public int Param1;
    public int Param2;
    public int Param3;
    /// <summary>
    /// The reward that must be taken first; -2 marks a reward where one of the two items is chosen.
    /// </summary>
    public int PreRewardId;
    public int RewardId1;
    public int RewardCount1;
    public int RewardId2;
    public int RewardCount2;
    public ushort DescriptLength;
    public string Descript = string.Empty;
    /// <summary>
    /// Where the go-to button leads (a window link); "-1" is no link.
    /// </summary>
    public string GoToBtnLinkAddr = "-1";
    /// <summary>
    /// Progress this reward's segment ends at on the progress bar; -1 is a reward not on the bar.
    /// </summary>
    public int Progress = -1;

    public void Parse(NetBitStream bs)
    {
        Id = bs.ReadInt();
        ActivityId = bs.ReadInt();
        BehaviorId = bs.ReadInt();
        Param1 = bs.ReadInt();
        Param2 = bs.ReadInt();
        Param3 = bs.ReadInt();
        PreRewardId = bs.ReadInt();
        RewardId1 = bs.ReadInt();
        RewardCount1 = bs.ReadInt();
        RewardId2 = bs.ReadInt();
        RewardCount2 = bs.ReadInt();
        DescriptLength = bs.ReadUShort();
        Descript = GameStaticData.GetNormalName(bs.ReadFixLengthString(DescriptLength));
    }
}
