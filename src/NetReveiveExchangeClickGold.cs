/*
 * Decodes a click exchange reply. The wrapper reads the message id, then ExchangeClickGoldMsg
 * writes the last item id, diamonds per click and remaining count into player.me before queuing
 * itself on MsgSender.
 */
using UnityEngine;
using CS.Net;
public class NetReveiveExchangeClickGold
{
    public NetReveiveExchangeClickGold(CS.Net.NetPacket packet)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(packet);
        //包头
        ushort msgId = 0;
        bs.TOID(out msgId);

        new ExchangeClickGoldMsg(bs, msgId);

    }
}

/// <summary>
/// 消息数据类
/// </summary>
public class ExchangeClickGoldMsg : MsgBase
{
    public int playerId;


    //构造函数收到数据
    public ExchangeClickGoldMsg(NetBitStream bs, ushort msgid)
        : base(msgid)
    {
        playerId= bs.ReadInt();// 玩家编号
        // These values are stored on the player before AddMsg, so handlers of the queued message
        // already see the new values.
        GameProData.Inst().player.me.ClickGoldId = bs.ReadInt(); // 上次兑换的物品ID
        GameProData.Inst().player.me.ClickDiamondCount = bs.ReadInt();//每次点击可以兑换成的钻石数
        GameProData.Inst().player.me.ClickGoldCount = bs.ReadInt(); //剩余可兑换次数
        
        MsgSender.Instance.AddMsg(this);
    }
}
