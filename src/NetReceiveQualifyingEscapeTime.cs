/*
 * Decodes the qualifying escape counter. Once TOID has read the message id,
 * MsgQualifyingEscapeTime reads a player id and the remaining time as two ints. It then queues
 * itself through MsgSender.
 */
using CS.Net;
using UnityEngine;

/// <summary>
/// 排位赛逃跑计数器
/// </summary>
public class NetReceiveQualifyingEscapeTime
{
    public NetReceiveQualifyingEscapeTime(NetPacket package)
    {
        NetBitStream zReader = new NetBitStream();
        zReader.BeginRead(package);
        ushort msgid = 0;
        zReader.TOID(out msgid);

        MsgQualifyingEscapeTime tmpMsg = new MsgQualifyingEscapeTime(zReader, msgid);

    }
}
public class MsgQualifyingEscapeTime : MsgBase
{
    public int UserId; //玩家id
    public  int EscapeLeftTime; //剩余时间
    public MsgQualifyingEscapeTime(NetBitStream bs, ushort msgid) : base(msgid)
    {
        UserId = bs.ReadInt();
        EscapeLeftTime =bs.ReadInt();
         MsgSender.Instance.AddMsg(this);
    }
}
