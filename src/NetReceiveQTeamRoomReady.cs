/*
 * Decodes a ready notice that carries one int. After the message id, MsgQTeamRoomReady stores that
 * int in ReadyTime and queues itself with MsgSender.
 */
using System;
using CS.Net;
public class NetReceiveQTeamRoomReady 
{
    public NetReceiveQTeamRoomReady(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(package);
        UInt16 MsgId;
        bs.TOID(out MsgId);
        MsgQTeamRoomReady data = new MsgQTeamRoomReady(bs, MsgId);
    }
}
public class MsgQTeamRoomReady : MsgBase
{
    public int ReadyTime;
    public MsgQTeamRoomReady(NetBitStream bs,UInt16 msgid):base(msgid)
    {
        ReadyTime = bs.ReadInt();
        MsgSender.Instance.AddMsg(this);
    }
}
