/*
 * NetReceiveGVGRewards hands the stream to MsgGvGRewardList. It reads the player id and a ushort
 * count, parses that many MsgGvGRewardData entries, and then queues itself on MsgSender. Each
 * entry's Parse reads the same fixed layout, so the stream moves from one entry straight to the
 * next.
 */
using CS.Net;
using System.Collections.Generic;

public class NetReceiveGVGRewards
{
    public NetReceiveGVGRewards(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(package);
        ushort msgid = 0;
        bs.TOID(out msgid);
        MsgGvGRewardList msg = new MsgGvGRewardList(bs, msgid);

    }

}

public class MsgGvGRewardList : MsgBase
{
    public int playerId;
    public ushort rewardCount;
    public List<MsgGvGRewardData> ListData;

    public MsgGvGRewardList(NetBitStream bs, ushort msgid)
        : base(msgid)
    {
        playerId = bs.ReadInt();
        rewardCount = bs.ReadUShort();
        ListData = new List<MsgGvGRewardData>();

        // A count of 0 still queues the message, with an empty list.
        if (rewardCount > 0)
        {
            for (int i = 0; i < rewardCount; i++)
            {
                MsgGvGRewardData rewardData = new MsgGvGRewardData();
                rewardData.Parse(bs);
                ListData.Add(rewardData);
            }
        }

        MsgSender.Instance.AddMsg(this);

    }
}

public class MsgGvGRewardData : DataBase
{
    public int RewardId;
    public int Ranking;
    public string Name;
    /// <summary>
    /// Each entry carries exactly two reward slots, each with an id and an amount.
    /// </summary>
    public int rewardid0;
    public int rewardnum0;
    public int rewardid1;
    public int rewardnum1;

    public MsgGvGRewardData()
    {
    }

    /// <summary>
    /// Reads two ints, a 32-char name, then the two id and amount pairs. The order must match the
    /// sender, because nothing on the wire marks where one field ends and the next begins.
    /// </summary>
    public void Parse(NetBitStream bs)
    {
        RewardId = bs.ReadInt();
        Ranking = bs.ReadInt();
        Name = bs.ReadFixLengthString(32);
        rewardid0 = bs.ReadInt();
        rewardnum0 = bs.ReadInt();
        rewardid1 = bs.ReadInt();
        rewardnum1 = bs.ReadInt();

    }
}
