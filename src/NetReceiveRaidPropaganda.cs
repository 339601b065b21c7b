/*
 * Parses a propaganda-invite reply into an MsgRaidPropaganda holding a player id, a result and a
 * cool-down, read in that order, and queues it on MsgSender.
 */
using CS.Net;
using UnityEngine;

/// <summary>宣传邀请</summary>
public class NetReceiveRaidPropaganda
{
    public NetReceiveRaidPropaganda(NetPacket package)
    {
        NetBitStream recvMsg = new NetBitStream();
        recvMsg.BeginRead(package);
        ushort recvMsgId = 0;
        recvMsg.TOID(out recvMsgId);

        MsgRaidPropaganda msg = new MsgRaidPropaganda(recvMsg, recvMsgId);
    }
}

public class MsgRaidPropaganda : MsgBase
{
    public int PlayerId;
    public int Result;
    public int coolTime;

    public MsgRaidPropaganda(NetBitStream bs, ushort msgid) : base(msgid)
    {
        PlayerId = bs.ReadInt();
        Result = bs.ReadInt();
        // The cool-down value is stored as sent; it is not converted here.
        coolTime = bs.ReadInt();
        MsgSender.Instance.AddMsg(this);
    }
}
