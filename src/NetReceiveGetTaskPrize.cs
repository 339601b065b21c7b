/*
 * Handles a task reward reply. MsgGetTaskPrize reads user, result and task id, records the task id
 * as a string in curFinishTaskId, parses a ushort-counted list of reward items, raises notify
 * 44444 and queues itself.
 */
using UnityEngine;
using CS.Net;
using System.Collections.Generic;

/// <summary>
/// 领取任务奖励
/// </summary>
public class NetReceiveGetTaskPrize
{
    public NetReceiveGetTaskPrize(NetPacket package)
    {
        NetBitStream ns = new NetBitStream();
        ns.BeginRead(package);
        ushort id = 0;
        ns.TOID(out id);
        MsgGetTaskPrize msg = new MsgGetTaskPrize(ns, id);
    }
}


public class MsgGetTaskPrize : MsgBase
{
    public int UserId;
    public int Result;
    public int TaskId;
    public ushort length;

    /// <summary>
    /// List stays null when the count is 0, so readers must check for null.
    /// </summary>
    public List<UseItemExData> List = null;
    public MsgGetTaskPrize(NetBitStream bs, ushort msgid)
        : base(msgid)
    {
        UserId = bs.ReadInt();
        Result = bs.ReadInt();
        TaskId = bs.ReadInt();

        length = bs.ReadUShort();
        GameProData.Inst().curFinishTaskId = TaskId.ToString();
        if (length > 0)
        {
            List = new List<UseItemExData>();
            for (int i = 0; i < length; i++)
            {
                UseItemExData data = new UseItemExData();
                data.Parse(bs);
                // Every entry is parsed so the stream stays aligned, but only items with id at
                // least 0 and a nonzero count are kept, so a count of 3 may yield fewer entries.
                if (data.ItemId >= 0 && data.Itemnum != 0)
                {
                    List.Add(data);
                }
            }
        }
        ReceiveNotify.AddMessage(44444);

        MsgSender.Instance.AddMsg(this);
    }
}
