/*
 * Decodes a packet into MsgReceiveCancelReady, which carries only a player id. After the wrapper
 * reads the message id with TOID, one int is read and the message queues itself with MsgSender.
 */
using CS.Net;
using UnityEngine;

/// <summary>
/// 等待进入队长接受状态
/// </summary>
public class NetReceiveNotReadyMsgTeam
{
    public NetReceiveNotReadyMsgTeam(NetPacket package) {
        NetBitStream zReader = new NetBitStream();
        zReader.BeginRead(package);
        ushort msgid = 0;
        zReader.TOID(out msgid);

        MsgReceiveCancelReady tmpMsg = new MsgReceiveCancelReady(zReader, msgid);

    }
}

public class MsgReceiveCancelReady : MsgBase
{
    public int UserID; //玩家id
    public MsgReceiveCancelReady(NetBitStream bs, ushort msgid) : base(msgid)
    {

        UserID = bs.ReadInt();
        MsgSender.Instance.AddMsg(this);
    }
}
