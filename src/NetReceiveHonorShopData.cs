/*
 * Decodes the honor shop listing. MsgHonorShopData reads one int, kept as RefreshDownCount, then
 * parses eight MsgHonorShopGoodsData entries in sequence from the same stream. After that it
 * queues itself with MsgSender.
 */
using CS.Net;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 接收荣勋商店数据回应
/// </summary>
public class NetReceiveHonorShopData
{
    public NetReceiveHonorShopData(NetPacket package) {
        NetBitStream zReader = new NetBitStream();
        zReader.BeginRead(package);
        ushort msgid = 0;
        zReader.TOID(out msgid);

        MsgHonorShopData tmpMsg = new MsgHonorShopData(zReader, msgid);

    }
    
}
public class MsgHonorShopData : MsgBase
{
    public int RefreshDownCount;
    public List<MsgHonorShopGoodsData> GoodDatas = new List<MsgHonorShopGoodsData>();
    public MsgHonorShopData(NetBitStream bs, ushort msgid) : base(msgid)
    {
        RefreshDownCount = bs.ReadInt();

        GoodDatas.Clear();
        // The entry count is fixed at eight and is not read from the packet. Each entry takes six
        // ReadInt calls, so the loop makes 48 reads after the count.
        for (int i = 0; i < 8; ++i)
        {

            MsgHonorShopGoodsData tmpData = new MsgHonorShopGoodsData();
            tmpData.Parse(bs, RefreshDownCount);
            GoodDatas.Add(tmpData);
        }

        MsgSender.Instance.AddMsg(this);
    }
}



public class MsgHonorShopGoodsData {
    public int ShopId;
    public int GoodsId;
    public int Number;
    public int NeedHonorValue;
    public int Param0;
    public int Param1;
    public int remainTime;
    /// <summary>
    /// Reads six ints in a fixed order. remainTime is not read from the stream but copied from the
    /// time argument, so every entry in one message gets the same value.
    /// </summary>
    public void Parse(NetBitStream bs, int time)
    {
        ShopId = bs.ReadInt();
        GoodsId =  bs.ReadInt();
        Number = bs.ReadInt();
        NeedHonorValue = bs.ReadInt();
        Param0 = bs.ReadInt();
        Param1 = bs.ReadInt();
        remainTime = time;
    }
}
