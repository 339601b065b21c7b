/*
 * Handles the player's own share id. MsgGetShareOneselfID reads the binding player id, share
 * count, new-user flag and share id string, and the result is stored in
 * GameStaticData.msgByShareOnselfID rather than queued for MsgSender.
 */
using UnityEngine;
using CS.Net;

/// <summary>
/// 收到自己的玩家分享ID
/// </summary>
public class NetReceiveGetShardOneselfID
{
    public NetReceiveGetShardOneselfID(NetPacket packet)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(packet);
        ushort msgId = 0;
        bs.TOID(out msgId);
        GameStaticData.msgByShareOnselfID  = new MsgGetShareOneselfID(bs, msgId);
    }
}

public class MsgGetShareOneselfID : MsgBase
{
    public int vBindingPlayerId;
    public int shareNum;
    public int isNewUser;
    public string shareID;
    public MsgGetShareOneselfID(NetBitStream bs, ushort msgid)
        : base(msgid)
    {
        vBindingPlayerId = bs.ReadInt();
        shareNum = bs.ReadInt();
        isNewUser = bs.ReadInt();
        shareID = bs.ReadString();
    }
}
