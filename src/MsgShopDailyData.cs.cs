/*
 * Reads an int count it does not use, then one ShopData with only ShopID and LimitParam set,
 * stores it in ShopDic and queues the message.
 */
using System.Collections.Generic;

public class MsgShopDailyData : MsgBase
{
    public Dictionary<int, ShopData> ShopDic = new Dictionary<int, ShopData>();

    public MsgShopDailyData(CS.Net.NetBitStream bs, ushort msgid)
        : base(msgid)
    {
       
        int count = bs.ReadInt();

        ShopData data = new ShopData();
        data.ShopID = bs.ReadUShort();
        data.LimitParam = bs.ReadInt();

        //加入字典中
        if (ShopDic.ContainsKey(data.ShopID))
        {
            ShopDic[data.ShopID] = data;
        }
        else
        {
            // ShopDic starts empty, so this branch is the one taken.
            ShopDic.Add(data.ShopID, data);
        }
        MsgSender.Instance.AddMsg(this);
    }
}
