/*
 * Parses a leave-team reply into an MsgLeaveRaidTeam holding a user id and an error id, read in
 * that order, and queues it on MsgSender.
 */
using CS.Net;

/// <summary>离队</summary>
public class NetReceiveLeaveRaidTeam
{
    public NetReceiveLeaveRaidTeam(NetPacket package)
    {
        NetBitStream recvMsg = new NetBitStream();
        recvMsg.BeginRead(package);
        ushort recvMsgId = 0;
        // The id is read before the body; the message constructor relies on the stream sitting at
        // the user id.
        recvMsg.TOID(out recvMsgId);

        MsgLeaveRaidTeam msg = new MsgLeaveRaidTeam(recvMsg, recvMsgId);
    }
}

public class MsgLeaveRaidTeam : MsgBase
{
    public int userId;
    public int errorId;

    public MsgLeaveRaidTeam(NetBitStream bs, ushort msgid) : base(msgid)
    {
        userId = bs.ReadInt();
        errorId = bs.ReadInt();

        MsgSender.Instance.AddMsg(this);
    }
}
