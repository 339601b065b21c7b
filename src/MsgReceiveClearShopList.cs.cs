/*
 * Reads nothing from the stream, leaves ShopData null and only queues the message under its id.
 */
using UnityEngine;

public class MsgReceiveClearShopList : MsgBase
{
    public ShopData ShopData;

    public MsgReceiveClearShopList(CS.Net.NetBitStream bs, ushort msgid)
        : base(msgid)
    {
        
        MsgSender.Instance.AddMsg(this);
    }
}
