/*
 * Reads the purchase reply as six ints in order, user id, result, goods id, goods count, server id
 * and price, then queues it on MsgSender.
 */
using UnityEngine;

public class MsgShopBuyGoods : MsgBase
{
    public int UserId;
    public int Result;
    public int GoodsId;
    public int GoodsCount;
    public int ServerId;
    public int Price;

    public MsgShopBuyGoods(CS.Net.NetBitStream bs, ushort msgid)
        : base(msgid)
    {
       
        UserId = bs.ReadInt();
        Result = bs.ReadInt();
        GoodsId = bs.ReadInt();
        GoodsCount = bs.ReadInt();
        ServerId = bs.ReadInt();
        Price = bs.ReadInt();
        MsgSender.Instance.AddMsg(this);
    }
}
