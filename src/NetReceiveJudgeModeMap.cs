/*
 * Reads a message id and a length integer, then MsgJudgeFindModeMap reads a result code and a
 * defPlayerId and is dispatched with Send; both classes hold their packet or stream in private
 * fields.
 */
using CS.Net;

class NetReceiveJudgeModeMap
{
    NetPacket pack;

    public NetReceiveJudgeModeMap(NetPacket pack)
    {
        this.pack = pack;
        NetBitStream bs = new NetBitStream();

        bs.BeginRead(pack);
        ushort id = 0;
        bs.TOID(out id);
        int length = bs.ReadInt();
        MsgJudgeFindModeMap msg = new MsgJudgeFindModeMap(bs, id);

        msg.Send();
    }
}

class MsgJudgeFindModeMap : MsgBase
{
    public int result;
    public int defPlayerId;

    NetBitStream bs;
    ushort msgid;

    public MsgJudgeFindModeMap(NetBitStream bs, ushort msgid) : base(msgid)
    {
        this.bs = bs;
        this.msgid = msgid;

        this.result = bs.ReadInt();
        this.defPlayerId = bs.ReadInt();
    }
}
