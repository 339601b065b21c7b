/*
 * Parses the reply to a crafting request. An errorId of 0 means the packet carries the picture id,
 * three consumed item id and count pairs, and a counted list of crafted entries, each read by
 * MsgUavMakeData.Parse. Any other errorId leaves those fields at their defaults and the list
 * empty. The message is queued with MsgSender either way.
 */
using UnityEngine;
using CS.Net;
using System.Collections.Generic;

/// <summary>
/// 无人机合成道具 回复
/// </summary>
public class NetReceiveUavMake
{
    public NetReceiveUavMake(NetPacket packet)
    {
        NetBitStream bitStream = new NetBitStream();
        bitStream.BeginRead(packet);
        ushort msgId = 0;
        bitStream.TOID(out msgId);
        MsgUavMake msg = new MsgUavMake(bitStream, msgId);
    }
}

public class MsgUavMake : MsgBase
{
    public int playerId;
    public int errorId;
    public int picId;
    public int ItemId1;//消耗道具1
    public int ItemNum1;//消耗道具1数量
    public int ItemId2;//消耗道具2
    public int ItemNum2;//消耗道具2数量
    public int ItemId3;//消耗道具3
    public int ItemNum3;//消耗道具3数量
    public ushort listCount;
    /// <summary>
    /// Initialized at declaration, so the list is empty rather than null on error replies.
    /// </summary>
    public List<MsgUavMakeData> MakeDatalist = new List<MsgUavMakeData>();

    public MsgUavMake(NetBitStream bs, ushort msgid)
        : base(msgid)
    {
        playerId = bs.ReadInt();
        errorId = bs.ReadInt();
        if (errorId == 0)
        {
            picId = bs.ReadInt();
            ItemId1 = bs.ReadInt();
            ItemNum1 = bs.ReadInt();
            ItemId2 = bs.ReadInt();
            ItemNum2 = bs.ReadInt();
            ItemId3 = bs.ReadInt();
            ItemNum3 = bs.ReadInt();
            // The count is a ushort, so the list holds at most 65535 entries, and 0 leaves it
            // empty.
            listCount = bs.ReadUShort();

            for (int i = 0; i < listCount; i++)
            {
                MsgUavMakeData data = new MsgUavMakeData();
                data.Parse(bs);
                MakeDatalist.Add(data);
            }
        }
        MsgSender.Instance.AddMsg(this);
    }
}

public class MsgUavMakeData : DataBase
{
    public int MakeId;
    public int MakeCount;//当前道具合成的数量
    public int att1;
    public int att2;
    public int att3;
    public MsgUavMakeData()
    { }
    /// <summary>
    /// Reads five ints in field order; the caller invokes it exactly listCount times to stay
    /// aligned with the stream.
    /// </summary>
    public void Parse(NetBitStream bs)
    {
        MakeId = bs.ReadInt();
        MakeCount = bs.ReadInt();
        att1 = bs.ReadInt();
        att2 = bs.ReadInt();
        att3 = bs.ReadInt();
    }
}
