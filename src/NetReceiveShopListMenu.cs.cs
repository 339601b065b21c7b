/*
 * Opens the packet, reads the message id via TOID, and lets MsgReceiveShopListMenu parse one menu
 * entry and queue itself for broadcast.
 */
using UnityEngine;

public class NetReceiveShopListMenu
{
	//============================================N->C===============================================

    public NetReceiveShopListMenu(CS.Net.NetPacket package)
    {
        CS.Net.NetBitStream bitStream = new CS.Net.NetBitStream();
        bitStream.BeginRead(package);

        ushort id = 0;
        bitStream.TOID(out id);
        MsgReceiveShopListMenu msg = new MsgReceiveShopListMenu(bitStream, id);
    }
}
