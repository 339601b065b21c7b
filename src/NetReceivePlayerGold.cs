/*
 * Applies a gold balance from the server in the same way as the diamond receiver. It computes the
 * change against the stored gameGold, stores the new value and raises notification 18. Sources
 * other than recharge in/out are reported as a BigDataResult broadcast.
 */
using UnityEngine;
using CS.Net;

public class NetReceivePlayerGold{

    int vGold;
    public NetReceivePlayerGold(NetPacket package) 
    {
        NetBitStream bs = new NetBitStream();

        bs.BeginRead(package);

        int id = bs.ReadInt();
        vGold = bs.ReadInt();
        int source = bs.ReadInt();

        // Taken before the overwrite, so it is the delta; for example, stored 500 and received 450
        // gives -50, reported as 50.
        int changeVal = vGold - GameProData.Inst().player.me.gameGold;

        //当收到金币消息包时，计算出消息的差值，然后发送事件通知主界面更新
        GameProData.Inst().player.me.gameGold = vGold;
        ReceiveNotify.AddMessage(18);

        CoinSource curSource = (CoinSource)source;
        if(curSource != CoinSource.ELOGOP_CHONGZHI_IN && curSource != CoinSource.ELOGOP_CHONGZHI_OUT)
        {
            // VIP gold-out is relabelled as VIP gold-in before the lookups, so both the behaviour
            // and the source labels use the relabelled value.
            if (curSource == CoinSource.ELOGOP_VIP_DIA_GOLD_OUT)
                curSource = CoinSource.ELOGOP_VIP_DIA_GOLDIN;
            BigDataResult receiveResult = new BigDataResult();
            receiveResult.type = SDKConst.GetBehaviour((int)curSource);
            receiveResult.coinType = CoinType.Gold;
            receiveResult.num = Mathf.Abs(changeVal);
            receiveResult.itemName = SDKConst.GetCoinType(CoinType.Gold);
            receiveResult.itemNum = Mathf.Abs(changeVal);
            receiveResult.source = SDKConst.GetCoinSource(curSource);
            Broadcast.BroadcastMsg.Instance.Broadcast<BigDataResult>(ProxyBigData.BigDataNet.NET_RECEIVE_PLAYER_GOLD.ToString(), receiveResult);
        }
    }

}
