/*
 * Decodes a team join reply. After the message id, MsgQualifyingTeamJoin reads the player id,
 * error id and team id as three ints in that order and queues itself with MsgSender.
 */
using System;
using CS.Net;
public class NetReceiveQualifyingTeamJoin 
{
    public NetReceiveQualifyingTeamJoin(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(package);
        UInt16 MsgId;
        bs.TOID(out MsgId);
        MsgQualifyingTeamJoin data = new MsgQualifyingTeamJoin(bs, MsgId);
    }
}
public class MsgQualifyingTeamJoin : MsgBase
{
    public int PlayerId;
    public int ErrorId;
    public int TeamId;
    public MsgQualifyingTeamJoin(NetBitStream bs,UInt16 msgid):base(msgid)
    {
        PlayerId = bs.ReadInt();
        ErrorId = bs.ReadInt();
        TeamId = bs.ReadInt();
        MsgSender.Instance.AddMsg(this);
    }
}
