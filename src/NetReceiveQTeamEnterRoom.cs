/*
 * Decodes an enter-room reply. The wrapper opens the packet and takes the message id.
 * MsgQTeamEnterRoom then reads a player id and an error id as ints and queues itself with
 * MsgSender.
 */
using System;
using CS.Net;
public class NetReceiveQTeamEnterRoom 
{
    public NetReceiveQTeamEnterRoom(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(package);
        UInt16 MsgId;
        bs.TOID(out MsgId);
        MsgQTeamEnterRoom data = new MsgQTeamEnterRoom(bs, MsgId);
    }
}
public class MsgQTeamEnterRoom : MsgBase
{
    public int PlayerId;
    public int ErrorId;
    public MsgQTeamEnterRoom(NetBitStream bs,UInt16 msgid):base(msgid)
    {
        PlayerId = bs.ReadInt();
        ErrorId = bs.ReadInt();
        MsgSender.Instance.AddMsg(this);
    }
}
