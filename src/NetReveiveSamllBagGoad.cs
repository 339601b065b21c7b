/*
 * Reads three ints but keeps only the third, as GameStaticData.currSmallbag, and stamps saveTime
 * with the current UTC time.
 */
using UnityEngine;
using CS.Net;

public class NetReveiveSamllBagGoad {
    public NetReveiveSamllBagGoad(NetPacket package)
    {
        CS.Net.NetBitStream bs = new CS.Net.NetBitStream();
        bs.BeginRead(package);
        int id = bs.ReadInt();
        int type = bs.ReadInt();
        int nowSmallBag = bs.ReadInt();
        GameStaticData.currSmallbag = nowSmallBag;
        GameStaticData.saveTime = System.DateTime.UtcNow;


    }
}
