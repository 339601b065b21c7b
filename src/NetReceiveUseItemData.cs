/*
 * Decodes an item use reply. The wrapper reads the message id, then MsgUseItemData reads user id,
 * error id, item id and item count as four ints and queues itself on MsgSender.
 */
using UnityEngine;
using CS.Net;


public class NetReceiveUseItemData
{
    public NetReceiveUseItemData(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(package);

        ushort msgId = 0;
        bs.TOID(out msgId);

        new MsgUseItemData(bs, msgId);
    }
}

public class MsgUseItemData : MsgBase
{
    public int UserId; //用户编号
    public int ErrorId;
    public int ItemId; //使用的道具id
    public int ItemNum; //物品数量
    public MsgUseItemData(NetBitStream bs, ushort msgid)
        : base(msgid)
    {
        UserId = bs.ReadInt();
        ErrorId = bs.ReadInt();
        ItemId = bs.ReadInt();
        ItemNum = bs.ReadInt();
        MsgSender.Instance.AddMsg(this);
    }
}
