/*
 * Decodes a member's match-cancel reply. The wrapper opens the packet and reads the message id.
 * MsgQualifyingCancleMatchData then reads a member id followed by a result int and queues itself
 * through MsgSender.
 */
using CS.Net;
using UnityEngine;

/// <summary>
/// 接受 排位填加队友遇到的情况
/// </summary>
public class NetReceiveQualifyingCancleMatch
{
    public NetReceiveQualifyingCancleMatch(NetPacket package)
    {
        NetBitStream zReader = new NetBitStream();
        zReader.BeginRead(package);
        ushort msgid = 0;
        zReader.TOID(out msgid);
        MsgQualifyingCancleMatchData tmpMsg = new MsgQualifyingCancleMatchData(zReader, msgid);

    }
}

public class MsgQualifyingCancleMatchData : MsgBase
{
    public int UserId; //队员ID
    public int Result; //取消结果
    public MsgQualifyingCancleMatchData(NetBitStream bs, ushort msgid) : base(msgid)
    {
        UserId = bs.ReadInt();
        Result = bs.ReadInt();
        MsgSender.Instance.AddMsg(this);
    }
}
