/*
 * Reads player id, list id and shop id as ints, then a string for the menu explanation, and queues
 * the message.
 */
using UnityEngine;

public class MsgReceiveShopListGoods : MsgBase
{
    public int playerId;
    public int listId;
    public int ShopId;
    public string MenuExplain;

    public MsgReceiveShopListGoods(CS.Net.NetBitStream bs, ushort msgid)
        : base(msgid)
    {
        
        playerId = bs.ReadInt();
        listId = bs.ReadInt();
        ShopId = bs.ReadInt();
        MenuExplain = bs.ReadString();
        MsgSender.Instance.AddMsg(this);
    }
}
