/*
 * Parses a shop catalogue: a ushort count followed by that many fixed-order item records. Each
 * record fills a ShopData, keyed into ShopDic by ShopID and appended to ProxyShopStore's shared
 * list, which is emptied first so it holds only this packet's items.
 */
using System.Collections.Generic;

public class MsgReceiveShopDataList : MsgBase
{
    public int lefttime;

    public Dictionary<int, ShopData> ShopDic = new Dictionary<int, ShopData>();

    public MsgReceiveShopDataList(CS.Net.NetBitStream bs, ushort msgid)
        : base(msgid)
    {
        // The broadcast key is always 7806, whatever id the caller passed.
        msgType = 7806;
        int count = bs.ReadUShort();
        ProxyShopStore.Instance.GetAllShopDataList.Clear();
        for (int i = 0; i < count; i++)
        {
            ShopData data = new ShopData();
            data.ShopID = bs.ReadUShort();
            data.ItemID = bs.ReadInt();
            data.ItemCount = bs.ReadInt();
            data.Page = bs.ReadByte();
            data.Type = bs.ReadByte();
            data.BuyType = bs.ReadByte();
            data.BuyPrice = bs.ReadInt();
            data.CurBuyPrice = bs.ReadInt();
            data.Coefficient = bs.ReadInt();
            data.LimitType = bs.ReadByte();
            data.LimitParam = bs.ReadInt();
            //折扣显示
            data.Identify = bs.ReadByte();
            //检查是否可购买
            data.CanBuy = bs.ReadByte();
            //热销显示
            data.HotSell = bs.ReadByte();
            //商人刷新时间
            data.RemainTime = bs.ReadInt();
            //vip领取个数
            data.vipdiscount = bs.ReadInt();
            // readInt物品的类型
            int menuType = 0;
            // Both ints are read only to move past them; neither is stored.
            menuType = bs.ReadInt();
            // readInt参数
            menuType = bs.ReadInt();
            // 剩余时间
            data.leftTime = bs.ReadInt();
            data.source = bs.ReadString();
            //加入字典中
            ShopDic[data.ShopID] = data;
            // A repeated ShopID replaces the entry in ShopDic but adds a second entry here.
            ProxyShopStore.Instance.GetAllShopDataList.Add(data);
        }
        MsgSender.Instance.AddMsg(this);
    }
}
