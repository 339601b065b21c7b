/*
 * Sends message 6145 with the local player's id followed by the given room id.
 */
using CS.Net;
using UnityEngine;
class NetSendJudgeFindRoom
{
    public NetSendJudgeFindRoom(int roomId)
    {
        NetBitStream send = new NetBitStream();
        send.BeginWrite(6145);
        send.WriteInt(GameProData.Inst().player.me.playerID);
        send.WriteInt(roomId);
        send.EncodeHeader();
        PhotonTool.clinet.Send(send);
    }
}
