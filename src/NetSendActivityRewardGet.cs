/*
 * Sends an activity reward claim: BeginWrite with 7763, then RewardId and ChangeId as ints, then
 * EncodeHeader after the last field, then PhotonTool.clinet.Send.
 */
using CS.Net;

/// <summary> 发送[活动奖励-> 领取] </summary>
public class NetSendActivityRewardGet
{
    public NetSendActivityRewardGet(ReqActivityRewardGet msg)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginWrite(7763);
        bs.WriteInt(msg.RewardId);
        bs.WriteInt(msg.ChangeId);
        bs.EncodeHeader();
        PhotonTool.clinet.Send(bs, 0);
    }
}
/// <summary> 活动奖励-> 领取</summary>
public class ReqActivityRewardGet
{
    public int RewardId;
    public int ChangeId;

}
