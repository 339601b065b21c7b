/*
 * Reads the message id and then the payload from a received packet; the message constructor reads
 * the user and team ids and queues itself with MsgSender.
 */
using UnityEngine;

public class NetReceiveTeamHasReqTeamRemove {
    public NetReceiveTeamHasReqTeamRemove(CS.Net.NetPacket package)
    {
        CS.Net.NetBitStream bs = new CS.Net.NetBitStream();
        bs.BeginRead(package);
        ushort msgId;
        bs.TOID(out msgId);
        MsgTeamHasReqTeamRemove data = new MsgTeamHasReqTeamRemove(bs, msgId);
    }
}


public class MsgTeamHasReqTeamRemove : MsgBase
{
    public int UserId;
    public int TeamId;

    public MsgTeamHasReqTeamRemove(CS.Net.NetBitStream bs, ushort msgid) : base(msgid)
    {
        // Read order must match the packet layout: user id first, then team id.
        UserId = bs.ReadInt();
        TeamId = bs.ReadInt();
        MsgSender.Instance.AddMsg(this);
    }
}
