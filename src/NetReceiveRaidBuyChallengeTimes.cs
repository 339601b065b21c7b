/*
 * Parses a buy-challenge-times reply into an MsgRaidBuyChallengeTimes. The message reads a result,
 * a raid id, the current and maximum challenge times and the next price, and the receiver then
 * calls Send on it.
 */
using CS.Net;

/// <summary>购买僵尸战堡垒战斗次数</summary>
public class NetReceiveRaidBuyChallengeTimes
{
    NetPacket pack;

    public NetReceiveRaidBuyChallengeTimes(NetPacket pack)
    {
        this.pack = pack;

        NetBitStream recvMsg = new NetBitStream();
        recvMsg.BeginRead(pack);

        ushort recvMsgId = 0;
        recvMsg.TOID(out recvMsgId);

        // This int is read and discarded ahead of the message body, so the message's result is the
        // second int after the id.
        int errorCode = recvMsg.ReadInt();

        MsgRaidBuyChallengeTimes msg = new MsgRaidBuyChallengeTimes(recvMsg, recvMsgId);
        msg.Send();
    }
}

class MsgRaidBuyChallengeTimes:MsgBase
{
    NetBitStream bs;
    ushort msgid;

    public int result;

    public int raidid;

    public int curTimes;

    public int maxTimes;

    public int priceNext;

    public MsgRaidBuyChallengeTimes(NetBitStream bs, ushort msgid) : base(msgid)
    {
        this.bs = bs;
        this.msgid = msgid;

        this.result = bs.ReadInt();

        this.raidid = bs.ReadInt();

        this.curTimes = bs.ReadInt();
        // The current count is read before the maximum; swapping these reads would swap the two
        // values.
        this.maxTimes = bs.ReadInt();

        this.priceNext = bs.ReadInt();
    }
}
