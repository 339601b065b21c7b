/*
 * Sends a packet started with BeginWrite(7839) whose only body field is the int 0.
 */
using CS.Net;
using UnityEngine;

public class NetSendGetGunReward
{
    public NetSendGetGunReward()
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginWrite(7839);
        bs.WriteInt(0);
        bs.EncodeHeader();
        PhotonTool.clinet.Send(bs, 0);

    }
}
