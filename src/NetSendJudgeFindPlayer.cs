/*
 * Sends message 6143 with the local player's id followed by the given player id to look up.
 */
using CS.Net;
using UnityEngine;
public class NetSendJudgeFindPlayer
{
    public NetSendJudgeFindPlayer(int vFindPlayerId)
    {
        NetBitStream send = new NetBitStream();
        send.BeginWrite(6143);
        send.WriteInt(GameProData.Inst().player.me.playerID);
        send.WriteInt(vFindPlayerId);
        send.EncodeHeader();
        PhotonTool.clinet.Send(send);
    }
}
