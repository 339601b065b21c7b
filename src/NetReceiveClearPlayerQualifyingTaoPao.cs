/*
 * Reads the message id with TOID. MsgClearPlayerQualifyingTaoPao then reads a single int into
 * Result and queues itself with MsgSender under that message id.
 */
using CS.Net;
using System;

public class NetReceiveClearPlayerQualifyingTaoPao
{
    public NetReceiveClearPlayerQualifyingTaoPao(NetPacket package)
    {
        NetBitStream mReceiveNetBitStream = new NetBitStream();
        mReceiveNetBitStream.BeginRead(package);
        UInt16 id = 0;
        mReceiveNetBitStream.TOID(out id);
        MsgClearPlayerQualifyingTaoPao msg = new MsgClearPlayerQualifyingTaoPao(mReceiveNetBitStream, id);
    }
}

public class MsgClearPlayerQualifyingTaoPao : MsgBase
{
    public int Result;
    public MsgClearPlayerQualifyingTaoPao(NetBitStream bs, UInt16 msgid) : base(msgid)
    {
        Result = bs.ReadInt();
        MsgSender.Instance.AddMsg(this);
    }
}
