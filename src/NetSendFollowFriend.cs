/*
 * Sends message 4125 with the player id, the friend id, and the follow value cast to a byte. Only
 * its low 8 bits go out, so 1 stays 1 and 256 becomes 0.
 */
using CS.Net;
using UnityEngine;
using AppStart;
public class NetSendFollowFriend
{
    public NetSendFollowFriend(int friendid, int follow)
    {
        NetBitStream send = new NetBitStream();
        send.BeginWrite(4125);
        send.WriteInt(GameProData.Inst().player.me.playerID);
        send.WriteInt(friendid);
        send.WriteByte((byte)follow);
        send.EncodeHeader();
        PhotonTool.clinet.Send(send);
    }
}
