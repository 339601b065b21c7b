/*
 * Decodes a leave-room reply. After the message id, MsgQTeamLeaveRoom reads the player id as an
 * int and the error id as an unsigned 16-bit value, then queues itself.
 */
using System;
using CS.Net;
public class NetReceiveQTeamLeaveRoom 
{
    public NetReceiveQTeamLeaveRoom(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(package);
        UInt16 MsgId;
        bs.TOID(out MsgId);
        MsgQTeamLeaveRoom data = new MsgQTeamLeaveRoom(bs, MsgId);
    }
}
public class MsgQTeamLeaveRoom : MsgBase
{
    public int PlayerId;
    public int ErrorId;
    public MsgQTeamLeaveRoom(NetBitStream bs,UInt16 msgid):base(msgid)
    {
        PlayerId = bs.ReadInt();
        ErrorId = bs.ReadUShort();
        MsgSender.Instance.AddMsg(this);
    }
}
