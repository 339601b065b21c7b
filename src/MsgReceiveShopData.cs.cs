/*
 * Reads five ints, user id, shop id, data and the can-buy and total-buy counts, then queues; the
 * empty constructor leaves all fields zero.
 */
using UnityEngine;

public class MsgReceiveShopData : MsgBase
{
    public int UserId;
    public int ShopId;
    public int Data;
    public int CanBuyCount;
    public int AllBuyCount;

    public MsgReceiveShopData(CS.Net.NetBitStream bs, ushort msgid)
        : base(msgid)
    {
        
        UserId = bs.ReadInt();
        ShopId = bs.ReadInt();
        Data = bs.ReadInt();
        CanBuyCount = bs.ReadInt();
        AllBuyCount = bs.ReadInt();

        MsgSender.Instance.AddMsg(this);
    }

    public MsgReceiveShopData()
    {
    }
}
