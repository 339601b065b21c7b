/*
 * Reads the user id and error id from the gun delete reply, and neither is stored or acted on.
 */
using UnityEngine;
using CS.Net;

/// <summary>
/// 枪_删除
/// </summary>
public class NetReceiveGunDelete
{
    public NetReceiveGunDelete(NetPacket packet)
    {
        NetBitStream nsRead = new NetBitStream();
        nsRead.BeginRead(packet);
        int userId = nsRead.ReadInt();
        int errorId = nsRead.ReadInt();
    }
}
