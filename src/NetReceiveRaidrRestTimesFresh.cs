/*
 * Refreshes the remaining solo and team raid counts. It writes them straight into GameProData and
 * then queues a message that carries no data of its own on MsgSender.
 */
using CS.Net;
using UnityEngine;

/// <summary>余量刷新</summary>
public class NetReceiveFreeCount
{
    public NetReceiveFreeCount(NetPacket pack)
    {
        NetBitStream recvMsg = new NetBitStream();
        recvMsg.BeginRead(pack);

        ushort recvMsgId = 0;
        recvMsg.TOID(out recvMsgId);

        MsgPveFreeCount msg = new MsgPveFreeCount(recvMsg, recvMsgId);
    }
}

public class MsgPveFreeCount : MsgBase
{
    public MsgPveFreeCount(NetBitStream bs, ushort msgid) : base(msgid)
    {
        // The result int is read only to advance the stream and is not checked.
        int Result =bs.ReadInt();
        GameProData.Inst().RaidSoloCount = bs.ReadInt();
        GameProData.Inst().RaidTeamCount = bs.ReadInt();
        // The counts are stored before the message is queued, so they are already in GameProData
        // when the message is added.
        MsgSender.Instance.AddMsg(this);
    }
}
