/*
 * Decodes an invitation. After the message id, MsgQTeamInviteRoomInfo reads the inviter id, a
 * fixed 32-length name, the icon, and then the level and PM level as single bytes. It then queues
 * itself.
 */
using System;
using CS.Net;
public class NetReceiveQTeamInviteRoomInfo 
{
    public NetReceiveQTeamInviteRoomInfo(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(package);
        UInt16 MsgId;
        bs.TOID(out MsgId);
        MsgQTeamInviteRoomInfo data = new MsgQTeamInviteRoomInfo(bs, MsgId);
    }
}

public class MsgQTeamInviteRoomInfo : MsgBase
{
    public int InviteId;
    public string InviteName;
    public int InviteLevel;
    public int PMLevel;
    public int icon;
    /// <summary>
    /// Set by the field initializer when the object is created, before any packet field is read.
    /// </summary>
    public int MsgTime = GTool.GetCurTimeStamp ();
    public MsgQTeamInviteRoomInfo(NetBitStream bs, UInt16 msgid)
        : base(msgid)
    {
        InviteId = bs.ReadInt();
        InviteName = bs.ReadFixLengthString(32);
        icon = bs.ReadInt();
        InviteLevel = bs.ReadByte();
        PMLevel = bs.ReadByte();
        MsgSender.Instance.AddMsg(this);
    }
} 
