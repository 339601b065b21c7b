/*
 * Decodes a team-name reply. After the message id, MsgQualifyingTeamName reads the player id and
 * error id as ints and the team name as a fixed 32-length string, then queues itself.
 */
using System;
using CS.Net;
public class NetReceiveQualifyingTeamName 
{
    public NetReceiveQualifyingTeamName(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(package);
        UInt16 MsgId;
        bs.TOID(out MsgId);
        MsgQualifyingTeamName data = new MsgQualifyingTeamName(bs, MsgId);
    }
}
public class MsgQualifyingTeamName : MsgBase
{
    public int PlayerId;
    public int ErrorId;
    public String TeamName;
    public MsgQualifyingTeamName(NetBitStream bs, UInt16 msgid)
        : base(msgid)
    {
        PlayerId = bs.ReadInt();
        ErrorId = bs.ReadInt();
        TeamName = bs.ReadFixLengthString(32);
        MsgSender.Instance.AddMsg(this);
    }
}
