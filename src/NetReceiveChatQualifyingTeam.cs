/*
 * Decodes a team-invite packet into MsgReceiveChatQualifyingTeam. The wrapper opens a NetBitStream
 * on the packet and takes the message id via TOID. The message then reads a player id and an error
 * code, in that order, and queues itself through MsgSender.
 */
using CS.Net;
using UnityEngine;

/// <summary>
/// 邀请队员
/// </summary>
public class NetReceiveChatQualifyingTeam {
    public NetReceiveChatQualifyingTeam(NetPacket package) {
        NetBitStream zReader = new NetBitStream();
        zReader.BeginRead(package);
        ushort msgid = 0;
        zReader.TOID(out msgid);

        MsgReceiveChatQualifyingTeam tmpMsg = new MsgReceiveChatQualifyingTeam(zReader, msgid);

    }
}

public class MsgReceiveChatQualifyingTeam : MsgBase
{
    public int UserID; //玩家id
   
    public int ErrorId; //错误码
    public MsgReceiveChatQualifyingTeam(NetBitStream bs, ushort msgid) : base(msgid)
    {

        UserID = bs.ReadInt();
        ErrorId = bs.ReadInt();
        MsgSender.Instance.AddMsg(this);
    }
}
