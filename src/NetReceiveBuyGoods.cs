/*
 * Reads the purchase result, the goods library type and the goods id, and passes all three to
 * GameProData.OnGetGoodstReceive.
 */
using System;
using CS.Net;

public class NetReceiveBuyGoods
{
    public NetReceiveBuyGoods(NetPacket package)
    {
        NetBitStream mReceiveNetBitStream = new NetBitStream();
        mReceiveNetBitStream.BeginRead(package);
        Int32 size = mReceiveNetBitStream.ReadInt();
        Int32 errorCode = mReceiveNetBitStream.ReadInt();
        int mGoodLibraryType = mReceiveNetBitStream.ReadInt();
        int mGoodGID = mReceiveNetBitStream.ReadInt();
        GameProData.Inst().OnGetGoodstReceive(mGoodLibraryType, mGoodGID, errorCode);
    }
}
