/*
 * Sends message 3485 carrying only the local player's id, through the one-argument Send.
 */
using CS.Net;
using UnityEngine;

public class NetSendGetGvGListInfo
{
    public NetSendGetGvGListInfo()
    {
        NetBitStream send = new NetBitStream();
        send.BeginWrite(3485);
        send.WriteInt(GameProData.Inst().player.me.playerID);
        send.EncodeHeader();
        PhotonTool.clinet.Send(send);
    }
}
