/*
 * Opens the packet, reads the message id with TOID, and passes the stream to
 * MsgDailyShopRefreshTime, which reads the remaining fields and queues itself.
 */
using UnityEngine;

public class NetReceiveDailyShopRefreshTime
{
	//============================================N->C===============================================

    public NetReceiveDailyShopRefreshTime(CS.Net.NetPacket package)
    {
        CS.Net.NetBitStream bitStream = new CS.Net.NetBitStream();
        bitStream.BeginRead(package);

        ushort id = 0;
        bitStream.TOID(out id);
        MsgDailyShopRefreshTime msg = new MsgDailyShopRefreshTime(bitStream, id);
    }
}
