/*
 * Stores the server's remaining-time value in GameProData.countDownValue, skipping the leading
 * player id, and raises CountDownChanges so listeners can read it.
 */
using UnityEngine;
using CS.Net;
/// <summary>
/// 客户端接收剩余时间消息
/// </summary>
public class NetReceiveCountDown
{
    public NetReceiveCountDown(NetPacket packet)
    {
        NetBitStream bitStream = new NetBitStream();
        bitStream.BeginRead(packet);

        int nsPlayerId = bitStream.ReadInt();
        GameProData.Inst().countDownValue =bitStream.ReadInt();
        ReceiveNotify.AddMessage((int)NetTeam.EI.CountDownChanges);
    }
}
