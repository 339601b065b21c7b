/*
 * Decodes the recharge rebate claim result. After PlayerId, ErrorId and TaskId,
 * MsgChargeTaskCzilGet reads item id and count pairs into List as RechargeData and queues itself
 * with MsgSender.
 */
using System.Collections.Generic;
using CS.Net;

/// <summary> 接收[领取充值返利结果] </summary>
public class NetReceiveChargeTaskCzilGet
{
    public NetReceiveChargeTaskCzilGet(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(package);
        ushort msgType = 0;
        bs.TOID(out msgType);

        MsgChargeTaskCzilGet msg = new MsgChargeTaskCzilGet(bs, msgType);
    }
}

/// <summary> 领取充值返利结果</summary>
public class MsgChargeTaskCzilGet : MsgBase
{
    public int PlayerId;
    public int ErrorId;
    public int TaskId;
    public List<RechargeData> List;
    public int ItemId1;
    public int ItemNum1;
    public int ItemId2;
    public int ItemNum2;


    public MsgChargeTaskCzilGet(NetBitStream bs, ushort msgid)
        : base(msgid)
    {
        PlayerId = bs.ReadInt();
        ErrorId = bs.ReadInt();
        TaskId = bs.ReadInt();
        List = new List<RechargeData>();

        // The loop count is fixed at two and no count is sent on the wire. The packet must
        // therefore carry exactly two id/count pairs, and List holds two entries.
        for (int i = 0; i < 2; ++i)
        {
            RechargeData data = new RechargeData();
            data.Parse(bs);
            List.Add(data);
        }


        MsgSender.Instance.AddMsg(this);
    }

}
public class RechargeData : DataBase
{
    public int ItemId;   //物品ID
    public int Itemnum;     //物品数量
    public void Parse(NetBitStream bs)
    {
        this.ItemId = bs.ReadInt();
        this.Itemnum = bs.ReadInt();
    }
}
