/*
 * Parses an invite-to-team reply into an MsgRaidInvitationTeam holding the user id, an error id
 * and the invited player's id, read in that order, and queues it on MsgSender.
 */
using CS.Net;
using UnityEngine;

/// <summary>邀请组队</summary>
public class NetReceiveRaidInvitationTeam
{
    public NetReceiveRaidInvitationTeam(NetPacket package)
    {
        NetBitStream recvMsg = new NetBitStream();
        recvMsg.BeginRead(package);
        ushort recvMsgId = 0;
        recvMsg.TOID(out recvMsgId);

        MsgRaidInvitationTeam msg = new MsgRaidInvitationTeam(recvMsg, recvMsgId);
    }
}

public class MsgRaidInvitationTeam : MsgBase
{
    public int userId;
    public int errorId;
    public int invitationPlayerId;

    public MsgRaidInvitationTeam(NetBitStream bs, ushort msgid) : base(msgid)
    {
        userId = bs.ReadInt();
        errorId = bs.ReadInt();
        // The invited player's id comes last, after the error id.
        invitationPlayerId = bs.ReadInt();
        MsgSender.Instance.AddMsg(this);
    }
}
