/*
 * Opens the packet, reads the message id through TOID, and hands the stream to MsgShopBuyGoods to
 * parse the purchase reply and queue it.
 */
using UnityEngine;

public class NetReceiveShopBuyGoods
{
	//============================================N->C===============================================

    public NetReceiveShopBuyGoods(CS.Net.NetPacket package)
    {
        CS.Net.NetBitStream bitStream = new CS.Net.NetBitStream();
        bitStream.BeginRead(package);

        ushort id = 0;
        bitStream.TOID(out id);
        MsgShopBuyGoods msg = new MsgShopBuyGoods(bitStream, id);
    }
}
