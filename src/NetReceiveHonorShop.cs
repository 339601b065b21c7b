using UnityEngine;
using CS.Net;
/// <summary>
/// 收到荣誉商店数据
/// </summary>
public class NetReceiveHonorShop
{
    /// <summary>
    /// Records a bought honor shop item, keyed by item id; a repeat purchase replaces the earlier
    /// entry.
    /// </summary>
    public NetReceiveHonorShop(NetPacket pack)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(pack);

        int playerId = bs.ReadInt();
        int itemId = bs.ReadInt();
        // count and type are read to keep the stream aligned; the record holds neither.
        int count = bs.ReadInt();
        int type = bs.ReadInt();

        DataShop data = new DataShop();
        data.itemId = itemId;
        GameProData.Inst().HaveBuyList[itemId] = data;
    }
}
