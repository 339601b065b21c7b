/*
 * Parses a revive-state reply into an MsgRaidReborn holding one result int, and the receiver calls
 * Send on it.
 */
using CS.Net;

/// <summary>僵尸战主角复活状态</summary>
class NetReceiveRaidReborn
{
    NetPacket pack;

    public NetReceiveRaidReborn(NetPacket pack)
    {
        this.pack = pack;

        NetBitStream recvMsg = new NetBitStream();
        recvMsg.BeginRead(pack);

        ushort recvMsgId = 0;
        recvMsg.TOID(out recvMsgId);

        // This int is discarded, so result is the second int after the id.
        int errorCode = recvMsg.ReadInt();

        MsgRaidReborn msg = new MsgRaidReborn(recvMsg, recvMsgId);
        msg.Send();
    }
}

class MsgRaidReborn : MsgBase
{
    NetBitStream bs;
    ushort msgid;

    public int result;

    public MsgRaidReborn(NetBitStream bs, ushort msgid) : base(msgid)
    {
        this.bs = bs;
        this.msgid = msgid;

        result = bs.ReadInt();
    }
}
