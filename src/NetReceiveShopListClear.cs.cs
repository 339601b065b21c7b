/*
 * Opens the packet, reads the message id via TOID, and hands the stream to
 * MsgReceiveShopListClear, which reads the player id and queues itself.
 */
using UnityEngine;

public class NetReceiveShopListClear
{
	//============================================N->C===============================================

    public NetReceiveShopListClear(CS.Net.NetPacket package)
    {
        CS.Net.NetBitStream bitStream = new CS.Net.NetBitStream();
        bitStream.BeginRead(package);

        ushort id = 0;
        bitStream.TOID(out id);
        MsgReceiveShopListClear msg = new MsgReceiveShopListClear(bitStream, id);
    }
}
