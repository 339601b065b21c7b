/*
 * Decodes a room-creation reply. The wrapper opens the packet and reads its message id.
 * MsgQTeamCreateRoom then reads the player id, the error id and a 16-bit mode id in that order,
 * and queues itself with MsgSender.
 */
using System;
using CS.Net;
public class NetReceiveQTeamCreateRoom 
{
    public NetReceiveQTeamCreateRoom(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(package);
        UInt16 MsgId;
        bs.TOID(out MsgId);
        MsgQTeamCreateRoom data = new MsgQTeamCreateRoom(bs, MsgId);
    }
}
public class MsgQTeamCreateRoom : MsgBase
{
    public int PlayerId;
    public int ErrorId;
    public UInt16 ModeId;
    public MsgQTeamCreateRoom(NetBitStream bs,UInt16 msgid):base(msgid)
    {
        PlayerId = bs.ReadInt();
        ErrorId = bs.ReadInt();
        ModeId = bs.ReadUShort();
        MsgSender.Instance.AddMsg(this);
    }
}
