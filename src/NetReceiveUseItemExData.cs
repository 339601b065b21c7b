/*
 * Decodes the extended item use reply. After the message id, MsgUseItemExData reads user id, error
 * id, item id and count, then ten fixed item slots, keeping only the filled ones, and queues
 * itself on MsgSender.
 */
using UnityEngine;
using CS.Net;
using System.Collections.Generic;

/// <summary>
/// 不确定道具
/// </summary>
public class NetReceiveUseItemExData
{
    public NetReceiveUseItemExData(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(package);

        ushort msgId = 0;
        bs.TOID(out msgId);

        new MsgUseItemExData(bs, msgId);
    }
}
public class MsgUseItemExData : MsgBase
{
    public int UserId; //用户编号
    public int ErrorId;
    public int ItemId; //使用的道具id
    public int ItemNum; //物品数量


    public List<UseItemExData> List;
    public MsgUseItemExData(NetBitStream bs, ushort msgid)
        : base(msgid)
    {
        UserId = bs.ReadInt();
        ErrorId = bs.ReadInt();
        ItemId = bs.ReadInt();
        ItemNum = bs.ReadInt();

        List = new List<UseItemExData>();
        //初始化10个空间（必须发够10个）
        for (int i = 0; i < 10; i++)
        {
            UseItemExData ueData = new UseItemExData();
            ueData.Parse(bs);
            // An empty slot has ItemId 0 and is dropped after it has been read, so the stream
            // still moves past all ten slots. For example, slot ids 5, 0, 7 followed by seven
            // zeros leave two entries.
            if (ueData.ItemId != 0)
            {
                List.Add(ueData);
            }
        }
        MsgSender.Instance.AddMsg(this);
    }
}
public class UseItemExData : DataBase
{
    public int ItemId;
    public int Itemnum;

    public UseItemExData() { }
    public void Parse(NetBitStream bs)
    {
        ItemId = bs.ReadInt();
        Itemnum = bs.ReadInt();
    }
}
