/*
 * Stores the diamond-purchase error code in GameProData and raises the Event_BuyDiamond
 * notification. It then constructs a MsgBuyDiamond, whose constructor sets msgType 7064 and adds
 * itself to MsgSender.
 */
using System;
using CS.Net;

public class NetReceiveBuyDiamond
{
    public NetReceiveBuyDiamond(NetPacket packet)
    {
        NetBitStream mReceiveNetBitStream = new NetBitStream();
        mReceiveNetBitStream.BeginRead(packet);
        Int32 size = mReceiveNetBitStream.ReadInt();
        Int32 mError = mReceiveNetBitStream.ReadInt();
        GameProData.Inst().getMarketByDiamondResult = mError;
        ReceiveNotify.AddMessage(ReceiveNotify.NetEvent.Event_BuyDiamond);
        MsgBuyDiamond msgBuyDiamond = new MsgBuyDiamond();
    }
}

public class MsgBuyDiamond : MsgBase
{
    public MsgBuyDiamond()
    {
        msgType = 7064;
        MsgSender.Instance.AddMsg(this);
    }
}
