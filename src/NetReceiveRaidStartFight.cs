/*
 * Parses a single-player start-fight reply into an MsgRaidSingleStartFight holding a result and a
 * raid id, and the receiver calls Send on it.
 */
using CS.Net;

/// <summary>开始战斗</summary>
class NetReceiveRaidStartFight
{
    NetPacket pack;

    public NetReceiveRaidStartFight(NetPacket pack)
    {
        this.pack = pack;

        NetBitStream recvMsg = new NetBitStream();
        recvMsg.BeginRead(pack);

        ushort recvMsgId = 0;
        recvMsg.TOID(out recvMsgId);

        // This int is discarded, so result is the second int after the id and raidid is the third.
        int errorCode = recvMsg.ReadInt();

        MsgRaidSingleStartFight msg = new MsgRaidSingleStartFight(recvMsg, recvMsgId);
        msg.Send();
    }
}

class MsgRaidSingleStartFight : MsgBase
{
    NetBitStream bs;
    ushort msgid;

    public int result;

    public int raidid;

    public MsgRaidSingleStartFight(NetBitStream bs, ushort msgid) : base(msgid)
    {
        this.bs = bs;
        this.msgid = msgid;

        this.result = bs.ReadInt();

        this.raidid = bs.ReadInt();
    }
}
