/*
 * Sends message 14403 as three ints: a leading 0, the player id and the ES server id from
 * DataManagerES.
 */
using CS.Net;
using UnityEngine;

class NetSendESGetTodayIncome
{
    public NetSendESGetTodayIncome()
    {
        NetBitStream send = new NetBitStream();
        send.BeginWrite(14403);
        send.WriteInt(0);
        send.WriteInt(GameProData.Inst().player.me.playerID); // 自己id
        send.WriteInt(GameProData.Inst().DataManagerES.serverId);
        send.EncodeHeader();
        PhotonTool.clinet.Send(send);
    }
}
