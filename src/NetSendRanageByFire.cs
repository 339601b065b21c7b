/*
 * Sends message 7435 with only the two given ints; unlike most requests here, it writes no player
 * id.
 */
using CS.Net;
using UnityEngine;
using AppStart;
public class NetSendRanageByFire
{
    public NetSendRanageByFire(int vId, int vCount)
    {
        NetBitStream send = new NetBitStream();
        send.BeginWrite(7435);
        send.WriteInt(vId);
        send.WriteInt(vCount);
        send.EncodeHeader();
        PhotonTool.clinet.Send(send);
    }
}
