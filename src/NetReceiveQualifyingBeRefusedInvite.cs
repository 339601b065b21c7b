/*
 * Decodes the notice that an invited player turned down the captain's team invite. The message
 * reads three ints in wire order: captain id, team id and the refusing player's id. It then queues
 * itself with MsgSender.
 */
using CS.Net;
using UnityEngine;

/// <summary>
///排位赛队长收到被邀请玩家拒绝组队邀请 
/// </summary>
public class NetReceiveQualifyingBeRefusedInvite
{
    public NetReceiveQualifyingBeRefusedInvite(NetPacket package) {
        NetBitStream zReader = new NetBitStream();
        zReader.BeginRead(package);
        ushort msgid = 0;
        zReader.TOID(out msgid);

        MsgQualifyingBeRefusedInvite tmpMsg = new MsgQualifyingBeRefusedInvite(zReader, msgid);

    }
}

public class MsgQualifyingBeRefusedInvite : MsgBase
{
    public int UserId;//队长id，
    public int QualifyingTeamId; //排位赛队伍 id
   public int BeInvitedId; //拒绝组队玩家id
    public MsgQualifyingBeRefusedInvite(NetBitStream bs, ushort msgid) : base(msgid)
    {
        UserId = bs.ReadInt();
        QualifyingTeamId = bs.ReadInt();
        BeInvitedId = bs.ReadInt();

        MsgSender.Instance.AddMsg(this);
    }
}
