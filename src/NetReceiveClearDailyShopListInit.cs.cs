/*
 * Opens the packet for reading, takes the message id with TOID, and hands the rest to
 * MsgReceiveClearShopList, which queues itself for broadcast.
 */
using UnityEngine;

public class NetReceiveClearDailyShopListInit
{
	//============================================N->C===============================================

    public NetReceiveClearDailyShopListInit(CS.Net.NetPacket package)
    {
        CS.Net.NetBitStream bitStream = new CS.Net.NetBitStream();
        bitStream.BeginRead(package);

        ushort id = 0;
        bitStream.TOID(out id);
        MsgReceiveClearShopList msg = new MsgReceiveClearShopList(bitStream, id);
    }
}
