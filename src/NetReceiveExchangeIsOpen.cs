/*
 * Skips the header int, then reads a flag: any nonzero value shows the exchange button and 0 hides
 * it.
 */
using CS.Net;
using UnityEngine;


public class NetReceiveExchangeIsOpen
{
    public NetReceiveExchangeIsOpen(NetPacket pack)
    {

        NetBitStream inputStream = new NetBitStream();
        inputStream.BeginRead(pack);

        inputStream.ReadInt();

        bool isOpen = inputStream.ReadInt() == 0 ? false : true;
        GameStaticData.isShowExchangeButton = isOpen;


    }
}
