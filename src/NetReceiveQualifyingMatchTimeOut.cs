/*
 * Handles the notice that team matching failed. After the message id is read,
 * MsgQualifyingMatchTimeOut reads nothing more. It only passes the id to its base and queues
 * itself with MsgSender.
 */
using CS.Net;
using UnityEngine;

/// <summary>
/// 排位匹配队伍失败，退出队伍匹配
/// </summary>
public class NetReceiveQualifyingMatchTimeOut {

    public NetReceiveQualifyingMatchTimeOut(NetPacket package) {
        NetBitStream zReader = new NetBitStream();
        zReader.BeginRead(package);
        ushort msgid = 0;
        zReader.TOID(out msgid);

        MsgQualifyingMatchTimeOut tmpMsg = new MsgQualifyingMatchTimeOut(zReader, msgid);

    }
}



public class MsgQualifyingMatchTimeOut : MsgBase
{

    public MsgQualifyingMatchTimeOut(NetBitStream bs, ushort msgid) : base(msgid)
    {

        MsgSender.Instance.AddMsg(this);
    }
}
