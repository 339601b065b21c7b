/*
 * Turns the click-gold exchange reply into an ExchangeClickGoldInfoMsg, which parses six ints and
 * queues itself on MsgSender.
 */
using CS.Net;
using UnityEngine;


public class NetReceiveExchangeClickGoldInfo
{
    public NetReceiveExchangeClickGoldInfo(NetPacket packet)
    {

        NetBitStream inputStream = new NetBitStream();
        inputStream.BeginRead(packet);
        ushort msgid = 0;
        // TOID reads the message id that is passed on to the MsgBase constructor.
        inputStream.TOID(out msgid);

        ExchangeClickGoldInfoMsg msg = new ExchangeClickGoldInfoMsg(inputStream, msgid);
    }
}

public class ExchangeClickGoldInfoMsg : MsgBase
{
    public int PlayerId;
    public int ErrodId;
    public int GoldId;
    public int GoldCount;
    public int DiamondCount;
    public int Baoji;


    public ExchangeClickGoldInfoMsg(NetBitStream bs, ushort msgid)
        : base(msgid)
    {

        PlayerId = bs.ReadInt();
        ErrodId = bs.ReadInt();
        GoldId = bs.ReadInt();
        // The wire sends the diamond count before the gold count, the reverse of the field order
        // above, so these two reads must stay in this order.
        DiamondCount = bs.ReadInt();
        GoldCount = bs.ReadInt();
        Baoji = bs.ReadInt();

        MsgSender.Instance.AddMsg(this);

    }
}
