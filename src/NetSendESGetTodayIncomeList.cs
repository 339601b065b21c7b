/*
 * Sends message 14401 with a leading 0, the player id, the ES server id, and the list type enum
 * cast to its int value.
 */
using CS.Net;
using UnityEngine;

public class NetSendESGetTodayIncomeList
{
    public NetSendESGetTodayIncomeList(EIncomeListType type)
    {
        NetBitStream send = new NetBitStream();
        send.BeginWrite(14401);
        send.WriteInt(0);
        send.WriteInt(GameProData.Inst().player.me.playerID); // 自己id
        send.WriteInt(GameProData.Inst().DataManagerES.serverId);
        send.WriteInt((int)type);
        send.EncodeHeader();
        PhotonTool.clinet.Send(send);
    }
}
