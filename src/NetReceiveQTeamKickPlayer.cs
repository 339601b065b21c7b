/*
 * Decodes a kick reply. After the wrapper reads the message id, MsgQTeamKickPlayer reads the
 * player id, the error id and the kicked player id as three ints and queues itself.
 */
using System;
using CS.Net;
public class NetReceiveQTeamKickPlayer 
{
    public NetReceiveQTeamKickPlayer(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(package);
        UInt16 MsgId;
        bs.TOID(out MsgId);
        MsgQTeamKickPlayer data = new MsgQTeamKickPlayer(bs, MsgId);
    }
}
public class MsgQTeamKickPlayer : MsgBase
{
    public int PlayerId;
    public int ErrorId;
    public int KickPlayerId;
    public MsgQTeamKickPlayer(NetBitStream bs,UInt16 msgid):base(msgid)
    {
        PlayerId = bs.ReadInt();
        ErrorId = bs.ReadInt();
        KickPlayerId = bs.ReadInt();
        MsgSender.Instance.AddMsg(this);
    }
} 
