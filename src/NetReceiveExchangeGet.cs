/*
 * Parses the exchange reward reply into a MsgExchangeGet, which keeps the player, error and bag
 * ids plus the non-empty reward slots, and then queues itself on MsgSender.
 */
using System.Collections.Generic;
using CS.Net;
using UnityEngine;


public class NetReceiveExchangeGet
{
    public NetReceiveExchangeGet(NetPacket pack)
    {
        NetBitStream inputStream = new NetBitStream();
        inputStream.BeginRead(pack);
        ushort msgid = 0;
        inputStream.TOID(out msgid);

        MsgExchangeGet msg = new MsgExchangeGet(inputStream, msgid);
    
    }
}

public class MsgExchangeGet : MsgBase
{
    public int PlayerId;
    public int ErrorId;
    public int BagId;
    public string BagCode;

    public List<ExchangeGetData> List;

    public MsgExchangeGet(NetBitStream bs, ushort msgid) : base(msgid)
    {
        PlayerId = bs.ReadInt();
        ErrorId = bs.ReadInt();
        BagId = bs.ReadInt();


        List = new List<ExchangeGetData>();
        // Exactly six slots of two ints are read. Slots with ItemId 0 are dropped; for example,
        // item ids 5,0,7,0,0,0 give a List of two entries.
        for (int i = 0; i < 6; i++)
        { 
            var data = new ExchangeGetData();
            data.Parse(bs);
            if (data.ItemId != 0)
            {
                List.Add(data);
            }
        }

        MsgSender.Instance.AddMsg(this);

    }

}

public class ExchangeGetData : DataBase
{
    public int ItemId;
    public int Nums;

    public ExchangeGetData()
    { }

    /// <summary>
    /// Reads one slot: the item id first, then its count.
    /// </summary>
    public void Parse(NetBitStream bs)
    {
        ItemId = bs.ReadInt();
        Nums = bs.ReadInt();
    }
}
