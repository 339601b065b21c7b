/*
 * Parses a reward-roll reply into an MsgRaidOpenTC holding a result and an array of ItemReward,
 * and the receiver calls Send on it.
 */
using CS.Net;

/// <summary>判断僵尸战堡垒奖励是否掉落TC</summary>
class NetReceiveRaidOpenTC
{
    NetPacket pack;

    public NetReceiveRaidOpenTC(NetPacket pack)
    {
        this.pack = pack;

        NetBitStream recvMsg = new NetBitStream();
        recvMsg.BeginRead(pack);

        ushort recvMsgId = 0;
        recvMsg.TOID(out recvMsgId);

        // This int is discarded, so the message's result is the second int after the id.
        int errorCode = recvMsg.ReadInt();

        MsgRaidOpenTC msg = new MsgRaidOpenTC(recvMsg, recvMsgId);
        msg.Send();
    }
}

class MsgRaidOpenTC : MsgBase
{
    NetBitStream bs;
    ushort msgid;

    public int result;

    public ItemReward[] rewards;

    public MsgRaidOpenTC(NetBitStream bs, ushort msgid) : base(msgid)
    {
        this.bs = bs;
        this.msgid = msgid;

        // The result code, then an int count, each entry being a reward id then its count.
        result = bs.ReadInt();
        int rewardCount = bs.ReadInt();
        // The array length equals the count read, so a count of 0 gives an empty array. Each
        // ItemReward is built from an id and count read as a pair.
        rewards = new ItemReward[rewardCount];
        for (int i = 0; i < rewardCount; i++)
        {
            int rewardId = bs.ReadInt();
            int rewardCount2 = bs.ReadInt();
            rewards[i] = new ItemReward(rewardId, rewardCount2);
        }
    }
}
