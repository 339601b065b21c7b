/*
 * Receives a purchase result. The receiver reads the message id with TOID, and MsgReceiveBuyProp
 * reads uerId, ErrodId, popID and popNum in that order before queuing itself with MsgSender.
 */
using System;
using CS.Net;


public class NetReceiveBuyProp
{
    public NetReceiveBuyProp(NetPacket packet)
    {
        NetBitStream mReceiveNetBitStream = new NetBitStream();
        mReceiveNetBitStream.BeginRead(packet);
        UInt16 id = 0;
        mReceiveNetBitStream.TOID(out id);
        MsgReceiveBuyProp mMsgReceiveSmallPannelBuy = new MsgReceiveBuyProp(mReceiveNetBitStream, id);
    }
}
public class MsgReceiveBuyProp : MsgBase
{
    public int ErrodId;
    int uerId;
    public int popID;
    public int popNum;
    public MsgReceiveBuyProp(NetBitStream bs, UInt16 msgid) : base(msgid)
    {
        uerId = bs.ReadInt();
        ErrodId = bs.ReadInt();
        popID = bs.ReadInt();
        popNum = bs.ReadInt();
        MsgSender.Instance.AddMsg(this);
    }
}
