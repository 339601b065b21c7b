/*
 * Decodes a team-quit reply. After the wrapper reads the message id, MsgQualifyingTeamQuit reads
 * the player id and error id as two ints and queues itself with MsgSender.
 */
using System;
using CS.Net;
 
public class NetReceiveQualifyingTeamQuit 
{
    public NetReceiveQualifyingTeamQuit(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(package);
        UInt16 MsgId;
        bs.TOID(out MsgId);
        MsgQualifyingTeamQuit data = new MsgQualifyingTeamQuit(bs, MsgId);
    }
}
public class MsgQualifyingTeamQuit : MsgBase
{
    public int PlayerId;
    public int ErrorId;
    public MsgQualifyingTeamQuit(NetBitStream bs,UInt16 msgid):base(msgid)
    {
        PlayerId = bs.ReadInt();
        ErrorId = bs.ReadInt();
         MsgSender.Instance.AddMsg(this);
    }
}
