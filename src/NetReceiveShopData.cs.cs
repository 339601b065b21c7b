/*
 * Opens the packet, reads the message id via TOID, and passes the stream to MsgReceiveShopData,
 * which reads five ints and queues itself.
 */
using UnityEngine;

public class NetReceiveShopData
{
	//============================================N->C===============================================
    public NetReceiveShopData(CS.Net.NetPacket package)
    {
        CS.Net.NetBitStream bitStream = new CS.Net.NetBitStream();
        bitStream.BeginRead(package);

        ushort id = 0;
        bitStream.TOID(out id);
        MsgReceiveShopData msg = new MsgReceiveShopData(bitStream, id);
    }
}
