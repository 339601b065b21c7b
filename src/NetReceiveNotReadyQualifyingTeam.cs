/*
 * Decodes the reply to cancelling a member's ready state while waiting to enter a game. After TOID
 * reads the message id, MsgReceiveCanCelReadyQualifyingTeam reads a player id and an error code.
 * It then queues itself through MsgSender.
 */
using CS.Net;
using UnityEngine;

/// <summary>
/// 等待进入取消成员准备
/// </summary>
public class NetReceiveNotReadyQualifyingTeam
{
    public NetReceiveNotReadyQualifyingTeam(NetPacket package) {
        NetBitStream zReader = new NetBitStream();
        zReader.BeginRead(package);
        ushort msgid = 0;
        zReader.TOID(out msgid);

        MsgReceiveCanCelReadyQualifyingTeam tmpMsg = new MsgReceiveCanCelReadyQualifyingTeam(zReader, msgid);

    }
}

public class MsgReceiveCanCelReadyQualifyingTeam : MsgBase
{
    public int UserID; //玩家id
    public int ErrorId; //错误码
    public MsgReceiveCanCelReadyQualifyingTeam(NetBitStream bs, ushort msgid) : base(msgid)
    {

        UserID = bs.ReadInt();
        ErrorId = bs.ReadInt();
        MsgSender.Instance.AddMsg(this);
    }
}
