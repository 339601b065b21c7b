/*
 * Parses two guild statement messages. One is a statement broadcast carrying a guild id and
 * length-prefixed text. The other is the reply to a statement change, carrying player id, state
 * and a fixed-width value. Each receive class reads the message id and builds the message, which
 * queues itself with MsgSender.
 */
using UnityEngine;
using CS.Net;

/// <summary>
/// 联盟修改宣言
/// </summary>
public class NetReceiveGuildStatement
{
    public NetReceiveGuildStatement(NetPacket package)
    {
        NetBitStream bitStream = new NetBitStream();
        bitStream.BeginRead(package);
        ushort msgId = 0;
        bitStream.TOID(out msgId);
        MsgGuildStatement msg_gs = new MsgGuildStatement(bitStream, msgId);
    }
}
public class MsgGuildStatement : MsgBase
{
    public int GuildId;
    public string Statement;
    public MsgGuildStatement(NetBitStream bs, ushort msgid)
        : base(msgid)
    {
        GuildId = bs.ReadInt();
        // The short is cast to ushort, so the prefix is taken as an unsigned length.
        ushort length = (ushort)bs.ReadShort();
        Statement = bs.ReadFixLengthString(length);

        MsgSender.Instance.AddMsg(this);
    }
}

/// <summary>
/// 联盟修改宣言返回
/// </summary>
public class NetReceiveGuildStatementResult
{
    public NetReceiveGuildStatementResult(NetPacket package)
    {
        NetBitStream bitStream = new NetBitStream();
        bitStream.BeginRead(package);
        ushort msgId = 0;
        bitStream.TOID(out msgId);
        MsgGuildStatementResult msg_gsr = new MsgGuildStatementResult(bitStream, msgId);
    }
}
public class MsgGuildStatementResult : MsgGuildSaveSettingResult
{
    public string Value;
    public MsgGuildStatementResult(NetBitStream bs, ushort msgid)
        : base(msgid)
    {
        // PlayerId and State are inherited fields filled here, because the base constructor call
        // passes only the message id.
        PlayerId = bs.ReadInt();
        
        State = bs.ReadInt();
        
        // The width 64 matches the fixed field that NetSendGuildStatement writes.
        Value = bs.ReadFixLengthString(64);

        MsgSender.Instance.AddMsg(this);
    }
}
