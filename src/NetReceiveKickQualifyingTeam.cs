/*
 * Decodes the reply to kicking a member who is waiting to enter a game. The wrapper opens the
 * packet and reads the message id with TOID. MsgReceiveKickQualifyingTeam then reads a player id
 * and an error code and queues itself with MsgSender.
 */
using CS.Net;
using UnityEngine;

/// <summary>
/// 踢掉等待进入游戏的队员
/// </summary>
public class NetReceiveKickQualifyingTeam : MonoBehaviour{
    public NetReceiveKickQualifyingTeam(NetPacket package) {
        NetBitStream zReader = new NetBitStream();
        zReader.BeginRead(package);
        ushort msgid = 0;
        zReader.TOID(out msgid);

        MsgReceiveKickQualifyingTeam tmpMsg = new MsgReceiveKickQualifyingTeam(zReader, msgid);

    }
}

public class MsgReceiveKickQualifyingTeam : MsgBase
{
    public int UserId; //玩家id
    public int ErrorId; //错误码
    public MsgReceiveKickQualifyingTeam(NetBitStream bs, ushort msgid) : base(msgid)
    {

        UserId = bs.ReadInt();
        ErrorId = bs.ReadInt();
        MsgSender.Instance.AddMsg(this);
    }
}
