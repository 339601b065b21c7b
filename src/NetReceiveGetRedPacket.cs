/*
 * Handles the red packet claim reply by skipping the user id and broadcasting OnReceiveRedPacket,
 * and it reads no other field.
 */
using UnityEngine;
using CS.Net;

/// <summary>
/// 领取红包！
/// </summary>
public class NetReceiveGetRedPacket
{
    public NetReceiveGetRedPacket(NetPacket package)
    {
        NetBitStream ns = new NetBitStream();
        ns.BeginRead(package);
        int userId = ns.ReadInt();
        EventNotify.Broadcastmsg((ushort)Broadcast.MsgEventDefine.OnReceiveRedPacket);
    }
}
