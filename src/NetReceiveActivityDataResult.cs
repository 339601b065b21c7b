/*
 * Reads the message id from an incoming packet and wraps it in MsgActivityDataResult, which reads
 * no payload and queues itself with MsgSender.Instance.AddMsg.
 */
using CS.Net;
using UnityEngine;
public class NetReceiveActivityDataResult
{
    public NetReceiveActivityDataResult(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(package);

        ushort msgid = 0;

        bs.TOID(out msgid);
        MsgActivityDataResult msg = new MsgActivityDataResult(bs, msgid);
    }
}

public class MsgActivityDataResult : MsgBase
{
    public MsgActivityDataResult(NetBitStream bs, ushort msgid)
        : base(msgid)
    {
        MsgSender.Instance.AddMsg(this);
    }
}
