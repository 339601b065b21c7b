/*
 * Decodes a player's match status. After TOID reads the message id, MsgQualifyingMatchPersonal
 * reads a player id and a status int, kept as ErrorId. It then queues itself through MsgSender.
 */
using CS.Net;
using UnityEngine;

/// <summary>
/// 接受 匹配队伍个人状态
/// </summary>
public class NetReceiveQualifyingMatchPersonal
{
    public NetReceiveQualifyingMatchPersonal(NetPacket package) {
        NetBitStream zReader = new NetBitStream();
        zReader.BeginRead(package);
        ushort msgid = 0;
        zReader.TOID(out msgid);

        MsgQualifyingMatchPersonal tmpMsg = new MsgQualifyingMatchPersonal(zReader, msgid);

    }
}


public class MsgQualifyingMatchPersonal : MsgBase
{
    public int UserId; //玩家id
    public int ErrorId;//玩家匹配状态
   
    public MsgQualifyingMatchPersonal(NetBitStream bs, ushort msgid) : base(msgid)
    {
        UserId = bs.ReadInt();
        ErrorId = bs.ReadInt();
        MsgSender.Instance.AddMsg(this);
    }
}
