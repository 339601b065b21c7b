/*
 * Decodes a team kick reply. After the wrapper reads the message id, MsgQualifyingTeamkick reads
 * the player id, error id and kicked player id as three ints and queues itself.
 */
using System;
using CS.Net;
public class NetReceiveQualifyingTeamkick 
{
    public NetReceiveQualifyingTeamkick(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(package);
        UInt16 MsgId;
        bs.TOID(out MsgId);
        MsgQualifyingTeamkick data = new MsgQualifyingTeamkick(bs, MsgId);
    }
}
public class MsgQualifyingTeamkick : MsgBase
{
    public int PlayerId;
    public int ErrorId;
    public int KickPlayerId;
    public MsgQualifyingTeamkick(NetBitStream bs,UInt16 msgid):base(msgid)
    {
        PlayerId = bs.ReadInt();
        ErrorId = bs.ReadInt();
        KickPlayerId = bs.ReadInt();
        MsgSender.Instance.AddMsg(this);
    }
}
