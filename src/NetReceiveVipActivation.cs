/*
 * Decodes a VIP activation reply. The wrapper reads the message id, then MsgVipActivation reads
 * user id, result and item id as three ints and queues itself on MsgSender for handlers.
 */
using UnityEngine;
using CS.Net;


public class NetReceiveVipActivation
{
    public NetReceiveVipActivation(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(package);

        ushort msgId = 0;
        bs.TOID(out msgId);

        new MsgVipActivation(bs, msgId);
    }
}

public class MsgVipActivation : MsgBase
{
    public int UserId; //用户编号
    public int Result; //结果
    public int ItemId; //物品id
    public MsgVipActivation(NetBitStream bs, ushort msgid)
        : base(msgid)
    {
        UserId = bs.ReadInt();
        Result = bs.ReadInt();
        ItemId = bs.ReadInt();
        MsgSender.Instance.AddMsg(this);
    }
}
