/*
 * Reads a player ID, a month card time, a half-year card time and a forever flag into the local
 * player. The forever card is set only when the flag is exactly 1. A broadcast keyed by the text
 * of 7038 then follows.
 */
using UnityEngine;
using CS.Net;

public class NetReceiveMonthCard  {

    public NetReceiveMonthCard(NetPacket package)
    {
        NetBitStream readBset = new NetBitStream();
        readBset.BeginRead(package);
        int playerId = readBset.ReadInt();
        int dstTime = readBset.ReadInt();
        int halfDstTime = readBset.ReadInt();
        int forever = readBset.ReadInt();

        GameProData.Inst().player.me.MonthCardTime = dstTime;
        GameProData.Inst().player.me.HalfYearCardTime = halfDstTime;
        GameProData.Inst().player.me.ForverCard = forever == 1;
        Broadcast.BroadcastMsg.Instance.Broadcast(((ushort)7038).ToString());
    }
}
