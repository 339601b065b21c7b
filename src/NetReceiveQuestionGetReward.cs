/*
 * Stores the reward claim result and raises notification 22. It then creates MsgQuestionPoint,
 * whose constructor sets id 7052 and registers with MsgSender.
 */
using UnityEngine;
using CS.Net;

public class NetReceiveQuestionGetReward {

    public NetReceiveQuestionGetReward(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();

        bs.BeginRead(package);

        int actId = bs.ReadInt();
        GameProData.Inst().getRewardResult = bs.ReadInt();

        ReceiveNotify.AddMessage(22);

        //红点
        MsgQuestionPoint msg = new MsgQuestionPoint();
    }
}
public class MsgQuestionPoint : MsgBase
{
    /// <summary>
    /// 创建消息包体
    /// </summary>
    public MsgQuestionPoint()
    {
        msgType = 7052;
        MsgSender.Instance.AddMsg(this);
    }
}
