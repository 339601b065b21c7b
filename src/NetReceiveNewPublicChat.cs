/*
 * Decodes a public chat line into MsgPublicChat, which queues itself with MsgSender once parsed.
 * The constructor that takes only an id reads nothing and queues nothing.
 */
using CS.Net;
using UnityEngine;

/// <summary> 接收[新:公共频道] </summary>
public class NetReceiveNewPublicChat
{
    public NetReceiveNewPublicChat(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(package);
        ushort msgType = 0;
        bs.TOID(out msgType);

        MsgPublicChat msg = new MsgPublicChat(bs, msgType);
      }
}

/// <summary> 新:公共频道</summary>
public class MsgPublicChat : MsgBase
{
    public int UserId;
    public int MemberLevel;
    public int MemberStrength;
    public string MemberNickName;
    public ushort MemberContentLength;
    public string MemberContent;
    public int VipLevel;
    public int icon;

    public MsgPublicChat(ushort msgid)
        : base(msgid)
    {

    }

    public MsgPublicChat(NetBitStream bs, ushort msgid)
        : base(msgid)
    {
        UserId = bs.ReadInt();
		// icon is read right after UserId and ahead of MemberLevel, so the wire order differs from
		// the field order.
		icon = bs.ReadInt();
        MemberLevel = bs.ReadInt();
		VipLevel = bs.ReadInt();
        MemberStrength = bs.ReadInt();
        MemberNickName = bs.ReadFixLengthString(32);
        // The nickname has a fixed width of 32, while the content carries its own ushort length.
        MemberContentLength = bs.ReadUShort();
        MemberContent = bs.ReadFixLengthString(MemberContentLength);
        MsgSender.Instance.AddMsg(this);
    }
}
