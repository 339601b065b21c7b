/*
 * Decodes the activity-reward progress packet. After TOID reads the message id,
 * MsgActivityRewardProgress reads UserId, RewardId, Param0, Param1 and State as five ints in wire
 * order. It queues itself with MsgSender during construction, so the receiver needs no further
 * call.
 */
using CS.Net;

/// <summary> 接收[活动奖励-> 领取进度] </summary>
public class NetReceiveActivityRewardProgress
{
    public NetReceiveActivityRewardProgress(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(package);
        ushort msgType = 0;
        bs.TOID(out msgType);

        MsgActivityRewardProgress msg = new MsgActivityRewardProgress(bs, msgType);
      }
}

/// <summary> 活动奖励-> 领取进度</summary>
public class MsgActivityRewardProgress : MsgBase
{
    public int UserId;
    public int RewardId;
    public int Param0;
    public int Param1;
    public int State;

    public MsgActivityRewardProgress(NetBitStream bs, ushort msgid)
        : base(msgid)
    {
        UserId = bs.ReadInt();
        RewardId = bs.ReadInt();
        Param0 = bs.ReadInt();
        Param1 = bs.ReadInt();
        State = bs.ReadInt();
        MsgSender.Instance.AddMsg(this);
    }
}
