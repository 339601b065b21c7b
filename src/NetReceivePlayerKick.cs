/*
 * Reads a kick notice. After the message id, MsgReceivePlayerKickData reads a single time int and
 * hands itself to MsgSender. Its parameterless constructor makes an empty instance that is not
 * registered.
 */
using CS.Net;

public class NetReceivePlayerKick
{
    public NetReceivePlayerKick(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(package);
        ushort msgType = 0;
        bs.TOID(out msgType);

        MsgReceivePlayerKickData message = new MsgReceivePlayerKickData(bs, msgType);
    }
}

public class MsgReceivePlayerKickData : MsgBase
{
    public int time;

    public MsgReceivePlayerKickData(NetBitStream bs, ushort msgid) : base(msgid)
    {
        time = bs.ReadInt();
        MsgSender.Instance.AddMsg(this);
    }
    public MsgReceivePlayerKickData(){}
}
