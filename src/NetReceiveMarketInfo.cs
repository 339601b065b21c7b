/*
 * Overwrites four fields of the shared marketServerData object in packet order, with no leading
 * user ID. It then posts notification 24 through ReceiveNotify.AddMessage.
 */
using UnityEngine;
using CS.Net;
 public class NetReceiveMarketInfo
{

    public NetReceiveMarketInfo(NetPacket packet)
    {
        NetBitStream readBset = new NetBitStream();
        readBset.BeginRead(packet);
        MarketServerData vdata = GameProData.Inst().marketServerData;
        vdata.buyCount = readBset.ReadInt();
        vdata.marketId = readBset.ReadInt();
        vdata.isBuyRmb =  readBset.ReadInt();
        vdata.isDiamond = readBset.ReadInt();
      
        ReceiveNotify.AddMessage(24);
    }
}
