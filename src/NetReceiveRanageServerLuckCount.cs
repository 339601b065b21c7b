/*
 * After TOID takes the message id, MsgReceiveRanageServerLuckCount reads a ushort count and that
 * many Id, Count and SumCount triples and queues itself on MsgSender; the handler then posts
 * RECEIVE_RANAGE_SERVER_LUCK_COUNT through ReceiveNotify.
 */
using CS.Net;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 全服射灵参宝次数
/// </summary>
public class NetReceiveRanageServerLuckCount {

    public NetReceiveRanageServerLuckCount(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(package);
        ushort id = 0;
        bs.TOID(out id);
        MsgReceiveRanageServerLuckCount msg = new MsgReceiveRanageServerLuckCount(bs, id);
        // Posted only after the message constructor has finished parsing and queuing.
        ReceiveNotify.AddMessage(NetReceiveMessageID.RECEIVE_RANAGE_SERVER_LUCK_COUNT);
    }
}
public class MsgReceiveRanageServerLuckCount : MsgBase
{
    public ushort length;
    public List<MsgReceiveRanageServerLuckCountData> list;

    public MsgReceiveRanageServerLuckCount(NetBitStream bs, ushort msgid) : base(msgid)
    {
        length = bs.ReadUShort();
        // A count of 0 leaves list null, not empty; each entry consumes three ints, so a count of
        // 4 reads 12 ints after the count.
        if (length > 0)
        {
            list = new List<MsgReceiveRanageServerLuckCountData>();
            for ( int i  =0;i < length; i ++)
            {
                MsgReceiveRanageServerLuckCountData data = new MsgReceiveRanageServerLuckCountData();
                data.Parse(bs);
                list.Add(data);
            }
        }
        MsgSender.Instance.AddMsg(this);
    }
}

public class MsgReceiveRanageServerLuckCountData:DataBase
{
    public int Id;
    public int Count;
    public int SumCount;

    public MsgReceiveRanageServerLuckCountData() { }

    public void Parse(NetBitStream bs)
    {
        this.Id = bs.ReadInt();
        this.Count = bs.ReadInt();
        this.SumCount = bs.ReadInt();
    }
}
