/*
 * Parses a team chat packet into an MsgReceiveRaidChatTeam and queues it on MsgSender. The text is
 * length-prefixed: a ushort gives the length that is passed to ReadFixLengthString.
 */
using CS.Net;
using System;
using UnityEngine;

/// <summary>组队聊天</summary>
public class NetReceiveRaidChatTeam
{
    public NetReceiveRaidChatTeam(NetPacket package)
    {
        NetBitStream recvMsg = new NetBitStream();
        recvMsg.BeginRead(package);
        ushort recvMsgId = 0;
        recvMsg.TOID(out recvMsgId);

        MsgReceiveRaidChatTeam msg = new MsgReceiveRaidChatTeam(recvMsg, recvMsgId);
    }
}

public class MsgReceiveRaidChatTeam : MsgBase
{
    public int PlayerId;
    public int Type;
    public int UserId;
    public ushort Length;
    public string Content;

    /// <summary>
    /// The constructor does not fill these three fields. They keep their defaults, with name
    /// starting as an empty string.
    /// </summary>
    public int icon;
    public int level;
    public string name = string.Empty;

    public MsgReceiveRaidChatTeam(NetBitStream bs, ushort msgid) : base(msgid)
    {
        PlayerId = bs.ReadInt();
        // Type is a single byte widened to int, so its range is 0 to 255.
        Type = bs.ReadByte();
        UserId = bs.ReadInt();
        Length = bs.ReadUShort();
        // A zero length passes 0 to ReadFixLengthString.
        Content = bs.ReadFixLengthString(Length);
        MsgSender.Instance.AddMsg(this);
    }
}
