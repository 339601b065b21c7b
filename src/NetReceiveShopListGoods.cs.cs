/*
 * Opens the packet, reads the message id through TOID, then MsgReceiveShopListGoods reads the ids
 * and explanation string and queues itself for broadcast.
 */
using UnityEngine;

public class NetReceiveShopListGoods
{
	//============================================N->C===============================================

    public NetReceiveShopListGoods(CS.Net.NetPacket package)
    {
        CS.Net.NetBitStream bitStream = new CS.Net.NetBitStream();
        bitStream.BeginRead(package);

        ushort id = 0;
        bitStream.TOID(out id);
        MsgReceiveShopListGoods msg = new MsgReceiveShopListGoods(bitStream, id);
    }
}
