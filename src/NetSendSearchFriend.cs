/*
 * Sends message 4131 with the local player's id and the search text written as a fixed-length
 * string 32 wide.
 */
using CS.Net;
using UnityEngine;
using AppStart;
public class NetSendSearchFriend
{
    public NetSendSearchFriend(string searchcontent)
    {
        NetBitStream send = new NetBitStream();
        send.BeginWrite(4131);
        send.WriteInt(GameProData.Inst().player.me.playerID);
        send.WriteFixLengthString(searchcontent, 32);
        send.EncodeHeader();
        PhotonTool.clinet.Send(send);
    }
}
