/*
 * The wrapper reads the message id. MsgGetSTime then reads five ints in order (user id, month,
 * surplus, UTC and server time) and queues itself with MsgSender.
 */
using CS.Net;

public class NetReceiveSTime
{
    public NetReceiveSTime(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(package);
        ushort msgid = 0;
        bs.TOID(out msgid);
        MsgGetSTime msgBase = new MsgGetSTime(bs, msgid);
    }
}

public class MsgGetSTime : MsgBase
{
    public int UserId;
    public int Month;
    public int Surplus;
    public int UTC;
    public int ServerTime;

    public MsgGetSTime(NetBitStream bs, ushort msgid) : base(msgid)
    {
        UserId = bs.ReadInt();
        Month = bs.ReadInt();
        Surplus = bs.ReadInt();
        UTC = bs.ReadInt();
        ServerTime = bs.ReadInt();
        MsgSender.Instance.AddMsg(this);
    }
}
