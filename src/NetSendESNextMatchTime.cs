/*
 * Sends message 14067 as a leading 0, the player id and the ES server id, with no match id after
 * them.
 */
using CS.Net;
using UnityEngine;

class NetSendESNextMatchTime
{
    public NetSendESNextMatchTime()
    {
        NetBitStream send = new NetBitStream();
        send.BeginWrite(14067);
        send.WriteInt(0);
        send.WriteInt(GameProData.Inst().player.me.playerID);
        send.WriteInt(GameProData.Inst().DataManagerES.serverId);
        send.EncodeHeader();
        PhotonTool.clinet.Send(send);
    }
}
