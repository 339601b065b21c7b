/*
 * Reads the message id and builds a MsgGuildPropagandaResult, whose constructor reads a single int
 * result and hands the message to MsgSender. The receive class only starts the read.
 */
using UnityEngine;
using CS.Net;

/// <summary>
/// 非直系同盟,发送宣传口号
/// </summary>
public class NetReceiveGuildPropagandaResult
{
    public NetReceiveGuildPropagandaResult(NetPacket package)
    {
        NetBitStream bitStream = new NetBitStream();
        bitStream.BeginRead(package);
        ushort msgId = 0;
        bitStream.TOID(out msgId);
        MsgGuildPropagandaResult msg_gr = new MsgGuildPropagandaResult(bitStream, msgId);
    }
}

/// <summary>
/// 返回非直系同盟结果
/// </summary>
public class MsgGuildPropagandaResult : MsgBase
{
    public int Result;

    public MsgGuildPropagandaResult(NetBitStream bs, ushort msgid)
        : base(msgid)
    {
        // The result is the only field after the message id.
        Result = bs.ReadInt();
        MsgSender.Instance.AddMsg(this);
    }
}
