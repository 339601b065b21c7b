/*
 * Parses a join-team reply into an MsgRaidEnterTeam holding only an error id, and queues it on
 * MsgSender.
 */
using CS.Net;

/// <summary>接受入队</summary>
public class NetReceiveRaidEnterTeam
{
    public NetReceiveRaidEnterTeam(NetPacket package)
    {
        NetBitStream recvMsg = new NetBitStream();
        recvMsg.BeginRead(package);
        ushort recvMsgId = 0;
        recvMsg.TOID(out recvMsgId);

        MsgRaidEnterTeam msg = new MsgRaidEnterTeam(recvMsg, recvMsgId);


    }
}

public class MsgRaidEnterTeam : MsgBase
{
    public int errorId;

    public MsgRaidEnterTeam(NetBitStream bs, ushort msgid) : base(msgid)
    {
        // A leading int is read and dropped so that errorId comes from the second int.
        int TimeStamp = bs.ReadInt();
        errorId = bs.ReadInt();
        MsgSender.Instance.AddMsg(this);
    }
}
