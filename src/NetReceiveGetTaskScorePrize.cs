/*
 * Handles the task activity score reward reply: after the message id is read, MsgGetTaskScorePrize
 * reads the user id and result and queues itself for MsgSender without touching other state.
 */
using UnityEngine;
using CS.Net;

/// <summary>
/// 领取任务活跃度积分奖励
/// </summary>
public class NetReceiveGetTaskScorePrize
{
    public NetReceiveGetTaskScorePrize(NetPacket package)
    {
        NetBitStream ns = new NetBitStream();
        ns.BeginRead(package);
        ushort id = 0;
        ns.TOID(out id);
        MsgGetTaskScorePrize msg = new MsgGetTaskScorePrize(ns, id);
    }
}


public class MsgGetTaskScorePrize : MsgBase
{
    public int UserId;
    public int Result;
    public MsgGetTaskScorePrize(NetBitStream bs, ushort msgid)
        : base(msgid)
    {
        UserId = bs.ReadInt();
        Result = bs.ReadInt();
        MsgSender.Instance.AddMsg(this);
    }
}
