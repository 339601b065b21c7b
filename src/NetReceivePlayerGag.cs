/*
 * Reads a gag notice. After the message id, MsgReceivePlayerGagData reads isGag and then time as
 * two ints and hands itself to MsgSender. The parameterless constructor builds an empty instance
 * that is not registered.
 */
using CS.Net;

public class NetReceivePlayerGag
{
    public NetReceivePlayerGag(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(package);
        ushort msgType = 0;
        bs.TOID(out msgType);

        MsgReceivePlayerGagData message = new MsgReceivePlayerGagData(bs, msgType);
    }
}

public class MsgReceivePlayerGagData : MsgBase
{
    public int isGag;
    public int time;

    public MsgReceivePlayerGagData(NetBitStream bs, ushort msgid) : base(msgid)
    {
        isGag = bs.ReadInt();
        time = bs.ReadInt();
        MsgSender.Instance.AddMsg(this);
    }
    public MsgReceivePlayerGagData(){}
}
