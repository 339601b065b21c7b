/*
 * Decodes a mode-change reply. After the wrapper reads the message id, MsgQTeamSetMode reads the
 * player id and error id as ints and a 16-bit mode id, then queues itself.
 */
using System;
using CS.Net;
public class NetReceiveQTeamSetMode 
{
    public NetReceiveQTeamSetMode(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(package);
        UInt16 MsgId;
        bs.TOID(out MsgId);
        MsgQTeamSetMode data = new MsgQTeamSetMode(bs, MsgId);
    }
}
public class MsgQTeamSetMode : MsgBase
{
    public int PlayerId;
    public int ErroId;
    public UInt16 ModeId;
    public MsgQTeamSetMode(NetBitStream bs,UInt16 msgid):base(msgid)
    {
        PlayerId = bs.ReadInt();
        ErroId = bs.ReadInt();
        ModeId = bs.ReadUShort();
        MsgSender.Instance.AddMsg(this);
    }
}
