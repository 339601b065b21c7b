/*
 * Decodes the reply to switching qualifying mode. After TOID reads the message id,
 * MsgQualifyingChangeMode reads a player id, a result code and the chosen mode, then queues itself
 * with MsgSender.
 */
using CS.Net;
using UnityEngine;

/// <summary>
/// 接受排位赛切换模式
/// </summary>
public class NetReceiveQualifyingChangeMode
{

    public NetReceiveQualifyingChangeMode(NetPacket package) {
        NetBitStream zReader = new NetBitStream();
        zReader.BeginRead(package);
        ushort msgid = 0;
        zReader.TOID(out msgid);
        MsgQualifyingChangeMode tmpMsg = new MsgQualifyingChangeMode(zReader, msgid);

    }
}

public class MsgQualifyingChangeMode : MsgBase
{
    public int UserId; //玩家Id
    public int ErrorId; //返回结果
    public int ModeId; //玩家选择 模式ID
    public MsgQualifyingChangeMode(NetBitStream bs, ushort msgid) : base(msgid)
    {
        UserId = bs.ReadInt();
        ErrorId = bs.ReadInt();
        // Unlike the two ints before it, the mode id is read as a ushort.
        ModeId =bs.ReadUShort();
        MsgSender.Instance.AddMsg(this);
    }


}
