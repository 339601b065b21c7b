/*
 * The handler reads the message ID with TOID, then builds an MsgInvitationTeam and calls Send on
 * it. That message's constructor reads a single int result from the same stream and keeps the
 * stream and ID in fields.
 */
using UnityEngine;
using CS.Net;

public class NetReceiveInvitationTeam  {

    private NetPacket pack;

    public NetReceiveInvitationTeam(NetPacket pack)
    {
        this.pack = pack;
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(pack);

        ushort msgid = 0;
        bs.TOID(out msgid);
        MsgInvitationTeam msg = new MsgInvitationTeam(bs, msgid);
        msg.Send();
    }
}

class MsgInvitationTeam : MsgBase
{
    public int result;
    private NetBitStream bs;
    private ushort msgid;

    public MsgInvitationTeam(NetBitStream bs, ushort msgid) : base(msgid)
    {
        this.bs = bs;
        this.msgid = msgid;
        result = bs.ReadInt();
    }
}
