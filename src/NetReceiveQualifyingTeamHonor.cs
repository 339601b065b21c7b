/*
 * Decodes a team honor reply. After the message id, MsgQualifyingTeamHonor reads the player id,
 * error id and honor id as three ints in that order and queues itself with MsgSender.
 */
using System;
using CS.Net;
 
public class NetReceiveQualifyingTeamHonor 
{
    public NetReceiveQualifyingTeamHonor(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(package);
        UInt16 MsgId;
        bs.TOID(out MsgId);
        MsgQualifyingTeamHonor data = new MsgQualifyingTeamHonor(bs, MsgId);
    }
}
public class MsgQualifyingTeamHonor : MsgBase
{
    public int PlayerId;
    public int ErrorId;
    public int HonorId;
    public MsgQualifyingTeamHonor(NetBitStream bs,UInt16 msgid):base(msgid)
    {
        PlayerId = bs.ReadInt();
        ErrorId = bs.ReadInt();
        HonorId = bs.ReadInt();
        MsgSender.Instance.AddMsg(this);
    }
}
