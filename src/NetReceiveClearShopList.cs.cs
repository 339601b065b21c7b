/*
 * Starts reading the packet, pulls the message id through TOID, then builds
 * MsgReceiveClearShopList, which reads nothing more and queues itself.
 */
using UnityEngine;

public class NetReceiveClearShopList
{
	//============================================N->C===============================================

    public NetReceiveClearShopList(CS.Net.NetPacket package)
    {
        CS.Net.NetBitStream bitStream = new CS.Net.NetBitStream();
        bitStream.BeginRead(package);

        ushort id = 0;
        bitStream.TOID(out id);
        MsgReceiveClearShopList msg = new MsgReceiveClearShopList(bitStream, id);
    }
}
