/*
 * Reads a message id and a length integer, then MsgJudgeFindRoom reads a result code and a
 * defPlayerId, keeps the stream and id in private fields, and is dispatched with Send.
 */
using CS.Net;

public class NetReceiveJudgeFindRoom
{
    public NetReceiveJudgeFindRoom(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(package);
        ushort id = 0;
        bs.TOID(out id);
        int msgLenth = bs.ReadInt();
        MsgJudgeFindRoom msg = new MsgJudgeFindRoom(bs, id);

        msg.Send();
    }
}
class MsgJudgeFindRoom : MsgBase
{
    public int result;
    public int defPlayerId;
    NetBitStream bs;
    ushort msgid;

    public MsgJudgeFindRoom(NetBitStream bs, ushort msgid) : base(msgid)
    {
        this.bs = bs;
        this.msgid = msgid;
        this.result = bs.ReadInt();
        this.defPlayerId = bs.ReadInt();
    }
}
