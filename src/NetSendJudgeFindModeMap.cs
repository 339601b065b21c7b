/*
 * Sends message 6147 with the local player's id, then the mode id and the map id, through the
 * one-argument Send.
 */
using CS.Net;
using UnityEngine;

class NetSendJudgeFindModeMap
{
    public NetSendJudgeFindModeMap(int modeId, int mapId)
    {
        NetBitStream send = new NetBitStream();
        send.BeginWrite(6147);
        send.WriteInt(GameProData.Inst().player.me.playerID);
        send.WriteInt(modeId);
        send.WriteInt(mapId);
        send.EncodeHeader();
        PhotonTool.clinet.Send(send);
    }
}
