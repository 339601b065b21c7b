/*
 * Opens the packet, reads the message id via TOID, and lets MsgShopDailyData parse its single
 * entry and queue itself for broadcast.
 */
using UnityEngine;


public class NetReceiveShopDailyData
{
	//============================================N->C===============================================
    public NetReceiveShopDailyData(CS.Net.NetPacket package)
    {
        CS.Net.NetBitStream bitStream = new CS.Net.NetBitStream();
        bitStream.BeginRead(package);

        ushort id = 0;
        bitStream.TOID(out id);
        MsgShopDailyData msg = new MsgShopDailyData(bitStream, id);
    }
}
