/*
 * Decodes the reply to inviting a team member into MsgReceiveInviteQualifyingTeam. After TOID
 * takes the message id, the message reads a player id and an error code, in that order, and queues
 * itself through MsgSender.
 */
using CS.Net;
using UnityEngine;

/// <summary>
/// 邀请队员
/// </summary>
public class NetReceiveInviteQualifyingTeam
{
    public NetReceiveInviteQualifyingTeam(NetPacket package) {
        NetBitStream zReader = new NetBitStream();
        zReader.BeginRead(package);
        ushort msgid = 0;
        zReader.TOID(out msgid);

        MsgReceiveInviteQualifyingTeam tmpMsg = new MsgReceiveInviteQualifyingTeam(zReader, msgid);

    }
}

public class MsgReceiveInviteQualifyingTeam : MsgBase
{
    public int UserID; //玩家id
   
    public int ErrorId; //错误码
    public MsgReceiveInviteQualifyingTeam(NetBitStream bs, ushort msgid) : base(msgid)
    {

        UserID = bs.ReadInt();
        ErrorId = bs.ReadInt();
        MsgSender.Instance.AddMsg(this);
    }
}
