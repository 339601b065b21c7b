/*
 * Parses a team invitation into an MsgRaidInvitationInfo. It reads the user, team and chapter ids,
 * then the inviting player's record into a new PlayerData, then length-prefixed text, and queues
 * the message on MsgSender.
 */
using CS.Net;
using UnityEngine;

/// <summary>组队邀请</summary>
public class NetReceiveRaidInvitationInfo
{
    public NetReceiveRaidInvitationInfo(NetPacket package)
    {
        NetBitStream recvMsg = new NetBitStream();
        recvMsg.BeginRead(package);
        ushort recvMsgId = 0;
        recvMsg.TOID(out recvMsgId);

        MsgRaidInvitationInfo msg = new MsgRaidInvitationInfo(recvMsg, recvMsgId);

    }
}

public class MsgRaidInvitationInfo : MsgBase
{
    public int userId;
    public int teamId;
    public int chapterId;
    public string content;
    public PlayerData playerData;

    public MsgRaidInvitationInfo(NetBitStream bs, ushort msgid) : base(msgid)
    {
        userId = bs.ReadInt();
        teamId = bs.ReadInt();
        chapterId = bs.ReadInt();

        // The record's field order must match the sender's. The 32-length name, the single bytes
        // and the ints are read in sequence, and one misplaced read shifts every later field.
        playerData = new PlayerData();
        playerData.id = bs.ReadInt();
        playerData.name = bs.ReadFixLengthString(32);
        playerData.postion = bs.ReadByte();
        // At this position the room-info parser reads skinid, while this parser reads icon.
        playerData.icon = bs.ReadInt();
        playerData.lv = bs.ReadByte();
        playerData.vipLv = bs.ReadByte();
        playerData.isHomeowners = bs.ReadByte();
        playerData.teamId = bs.ReadInt();
        playerData.GuildIconId = bs.ReadInt();
        playerData.state = bs.ReadByte();
        playerData.troops = bs.ReadByte();
        playerData.CountryId = bs.ReadInt();
        playerData.uavid = bs.ReadInt();
        playerData.uavLv = bs.ReadInt();

        // A ushort gives the invitation text length and is passed to ReadFixLengthString.
        ushort chatLen = bs.ReadUShort();
        content = bs.ReadFixLengthString(chatLen);

        MsgSender.Instance.AddMsg(this);
    }
}
