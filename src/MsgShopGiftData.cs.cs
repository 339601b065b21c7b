/*
 * Reads a ushort entry count and a second ushort, then parses that many ShopGiftData records with
 * their own Parse method and indexes them by ShopGiftbagId before queuing.
 */
using System.Collections.Generic;

public class MsgShopGiftData : MsgBase
{
    private Dictionary<int, ShopGiftData> _shopDictionary = new Dictionary<int, ShopGiftData>();
    public Dictionary<int, ShopGiftData> shopDictionary
    {
        get { return _shopDictionary; }
    }

    public ushort MsgLength;

    public MsgShopGiftData(CS.Net.NetBitStream bs, ushort msgid)
        : base(msgid)
    {
        
        MsgLength = bs.ReadUShort();
        // Read only to move past it; the value is not used.
        ushort IntCount = bs.ReadUShort();
        for (int i = MsgLength, j = 0; j < i; j++)
        {
            ShopGiftData data = new ShopGiftData();
            data.Parse(bs);

            if (_shopDictionary.ContainsKey(data.ShopGiftbagId))
            {
                // A repeated ShopGiftbagId keeps the later record.
                _shopDictionary[data.ShopGiftbagId] = data;
            }
            else
            {
                _shopDictionary.Add(data.ShopGiftbagId, data);
            }
        }
        MsgSender.Instance.AddMsg(this);
    }
}
