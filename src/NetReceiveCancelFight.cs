/*
 * Parses a cancel-fight reply into an MsgCancelFight holding a user id and an error id, read in
 * that order, and queues that message on MsgSender.
 */
using CS.Net;

/// <summary>取消战斗</summary>
public class NetReceiveCancelFight
{
    public NetReceiveCancelFight(NetPacket package)
    {
        NetBitStream recvMsg = new NetBitStream();
        recvMsg.BeginRead(package);
        ushort recvMsgId = 0;
        // TOID consumes the message id first, so the message constructor starts reading at the
        // first body field.
        recvMsg.TOID(out recvMsgId);

        MsgCancelFight msg = new MsgCancelFight(recvMsg, recvMsgId);
    }
}

public class MsgCancelFight : MsgBase
{
    public int userId;
    public int errorId;

    public MsgCancelFight(NetBitStream bs, ushort msgid) : base(msgid)
    {
        userId = bs.ReadInt();
        errorId = bs.ReadInt();

        MsgSender.Instance.AddMsg(this);
    }
}
