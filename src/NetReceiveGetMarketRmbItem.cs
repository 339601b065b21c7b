/*
 * Handles the reply to a diamond market purchase: it stores the result code on GameProData, raises
 * a Market notify, and queues an empty MsgMarketRmbItem tagged CMD_EQUIP_UpdateGoods for
 * MsgSender.
 */
using UnityEngine;
using CS.Net;

/// <summary>
/// 获取商城钻石物品
/// </summary>
public class NetReceiveGetMarketRmbItem
{
    public NetReceiveGetMarketRmbItem(NetPacket packet)
    {
        NetBitStream nsRead = new NetBitStream();
        nsRead.BeginRead(packet);
        int userId = nsRead.ReadInt();
        int result = nsRead.ReadInt();

        GameProData.Inst().getMarketByRmbResult = result;

        ReceiveNotify.AddMessage((int)ReceiveNotifyType.Market);

        MsgMarketRmbItem meMarketRmbItem = new MsgMarketRmbItem();
    }
}
public class MsgMarketRmbItem : MsgBase
{
    public MsgMarketRmbItem()
    {
        msgType = (int)EngineNetCmd.CMD_EQUIP_UpdateGoods;
        MsgSender.Instance.AddMsg(this);
    }
}
