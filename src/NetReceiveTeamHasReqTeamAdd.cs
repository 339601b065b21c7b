/*
 * Reads the message id and then the payload from a received packet; the message constructor reads
 * the user and team ids and queues itself with MsgSender.
 */
using UnityEngine;

public class NetReceiveTeamHasReqTeamAdd {
    public NetReceiveTeamHasReqTeamAdd(CS.Net.NetPacket package)
    {
        CS.Net.NetBitStream bs = new CS.Net.NetBitStream();
        bs.BeginRead(package);
        ushort msgId;
        bs.TOID(out msgId);
        MsgTeamHasReqTeamAdd data = new MsgTeamHasReqTeamAdd(bs, msgId);
    }
}


public class MsgTeamHasReqTeamAdd : MsgBase
{
    public int UserId;
    public int TeamId;   // 保存 公会Id

    public MsgTeamHasReqTeamAdd(CS.Net.NetBitStream bs, ushort msgid) : base(msgid)
    {
        // Read order must match the packet layout: user id first, then team id.
        UserId = bs.ReadInt();
        TeamId = bs.ReadInt();
        MsgSender.Instance.AddMsg(this);
    }
}
