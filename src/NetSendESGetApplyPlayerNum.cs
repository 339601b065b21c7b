/*
 * Sends message 14035 as a leading 0, the player id, the ES server id and the match id, using the
 * one-argument Send.
 */
using CS.Net;
using UnityEngine;

class NetSendESGetApplyPlayerNum
{
    public NetSendESGetApplyPlayerNum(int matchId)
    {
        NetBitStream send = new NetBitStream();
        send.BeginWrite(14035);
        send.WriteInt(0);
        send.WriteInt(GameProData.Inst().player.me.playerID);// 自己id
        send.WriteInt(GameProData.Inst().DataManagerES.serverId);
        send.WriteInt(matchId);
        send.EncodeHeader();
        PhotonTool.clinet.Send(send);
    }
}
