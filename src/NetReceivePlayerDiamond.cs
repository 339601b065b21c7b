/*
 * Applies a diamond balance sent by the server. It reads an id, the new balance and a source code,
 * and works out the change against the stored gameIngot. It then stores the new balance and raises
 * notification 18. Sources other than recharge in/out are broadcast as a BigDataResult. A
 * recharge-in that raised the balance also creates MsgExchangeDiamondDouble, which registers
 * itself with MsgSender.
 */
using UnityEngine;
using CS.Net;

public class NetReceivePlayerDiamond
{
    /// <summary>
    /// Holds the latest balance read; it is written and read only inside the constructor.
    /// </summary>
    int vDiamond=-1;
    public NetReceivePlayerDiamond(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();

        bs.BeginRead(package);

        int id = bs.ReadInt();
        vDiamond = bs.ReadInt();
        int source = bs.ReadInt();

        // Computed before the overwrite below so it holds the delta. For example, stored 100 and
        // received 130 gives 30, while received 70 gives -40, which Mathf.Abs reports as 40.
        int changeVal = vDiamond - GameProData.Inst().player.me.gameIngot;

        //当收到钻石消息包时，计算出消息的差值，然后发送事件通知主界面更新
        GameProData.Inst().player.me.gameIngot = vDiamond;
        ReceiveNotify.AddMessage(18);

        CoinSource curSource = (CoinSource)source;
        if (curSource != CoinSource.ELOGOP_CHONGZHI_IN && curSource != CoinSource.ELOGOP_CHONGZHI_OUT)
        {
            BigDataResult receiveResult = new BigDataResult();
            receiveResult.type = SDKConst.GetBehaviour(source);
            receiveResult.coinType = CoinType.Diamond;
            receiveResult.num = Mathf.Abs(changeVal);
            receiveResult.itemName = SDKConst.GetCoinType(CoinType.Diamond);
            receiveResult.itemNum = Mathf.Abs(changeVal);
            receiveResult.source = SDKConst.GetCoinSource(curSource);
            Broadcast.BroadcastMsg.Instance.Broadcast<BigDataResult>(ProxyBigData.BigDataNet.NET_RECEIVE_PLAYER_DIAMOND.ToString(), receiveResult);
        }
        if (curSource == CoinSource.ELOGOP_CHONGZHI_IN)
        {
            if(changeVal>0)
            {
                // A null stream is passed because this constructor reads nothing; the message
                // carries only the id 17108.
                MsgExchangeDiamondDouble message = new MsgExchangeDiamondDouble(null, 17108);
            }
        }

    }
}

public class MsgExchangeDiamondDouble : MsgBase
{
    public MsgExchangeDiamondDouble(CS.Net.NetBitStream bs, ushort msgid)
        : base(msgid)
    {
        MsgSender.Instance.AddMsg(this);
    }
}
