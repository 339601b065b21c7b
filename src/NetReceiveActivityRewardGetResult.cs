/*
 * Decodes the activity-reward claim result. The receiver reads the message id with TOID.
 * MsgActivityRewardGetResult then reads ErrorId, RewardId and ChangeId as three ints in wire order
 * and queues itself with MsgSender.Instance.AddMsg, so constructing it is what delivers it.
 */
using CS.Net;

/// <summary> 接收[活动奖励-> 领取结果] </summary>
public class NetReceiveActivityRewardGetResult
{
    public NetReceiveActivityRewardGetResult(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(package);
        ushort msgType = 0;
        bs.TOID(out msgType);

        MsgActivityRewardGetResult msg = new MsgActivityRewardGetResult(bs, msgType);
      }
}

/// <summary> 活动奖励-> 领取结果</summary>
public class MsgActivityRewardGetResult : MsgBase
{
    public int ErrorId;
    public int RewardId;
    public int ChangeId;

    public MsgActivityRewardGetResult(NetBitStream bs, ushort msgid)
        : base(msgid)
    {
        ErrorId = bs.ReadInt();
        RewardId = bs.ReadInt();
        ChangeId = bs.ReadInt();
        MsgSender.Instance.AddMsg(this);
    }
}
