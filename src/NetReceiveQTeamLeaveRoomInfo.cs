/*
 * Decodes a notice that carries a single player id. The wrapper reads the message id, then
 * MsgQTeamLeaveRoomInfo reads one int and queues itself with MsgSender.
 */
using System;
using CS.Net;
public class NetReceiveQTeamLeaveRoomInfo 
{
    public NetReceiveQTeamLeaveRoomInfo(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(package);
        UInt16 MsgId;
        bs.TOID(out MsgId);
        MsgQTeamLeaveRoomInfo data = new MsgQTeamLeaveRoomInfo(bs, MsgId);
    }
}
public class MsgQTeamLeaveRoomInfo : MsgBase
{
    public int playerId;
    public MsgQTeamLeaveRoomInfo(NetBitStream bs, UInt16 msgid)
        : base(msgid)
    {
        playerId = bs.ReadInt();
        MsgSender.Instance.AddMsg(this);
    }
}
