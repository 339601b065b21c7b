/*
 * Parses a free sweep result into an MsgPveFreeMopUp and queues it on MsgSender. The message holds
 * the error, raid and sweep counts and two parallel item arrays.
 */
using CS.Net;
using UnityEngine;

/// <summary>免费扫荡</summary>
public class NetReceiveFreeMopUp
{
    public NetReceiveFreeMopUp(NetPacket pack)
    {
        NetBitStream recvMsg = new NetBitStream();
        recvMsg.BeginRead(pack);

        ushort recvMsgId = 0;
        recvMsg.TOID(out recvMsgId);

        MsgPveFreeMopUp msg = new MsgPveFreeMopUp(recvMsg, recvMsgId);
    }
}

public class MsgPveFreeMopUp : MsgBase
{
    public int errorId;
    public int raidId;
    public int mopupCount;
    public int count;
    public int[] ItemId;
    public int[] ItemCount;
    public MsgPveFreeMopUp(NetBitStream bs, ushort msgid) : base(msgid)
    {
        // A leading int is read and dropped before errorId.
        int TimeStamp = bs.ReadInt();
        errorId = bs.ReadInt();
        raidId = bs.ReadInt();
        mopupCount = bs.ReadInt();
        // The item count is a ushort widened to int, so both arrays hold 0 to 65535 entries. The
        // entries are read as id and count pairs, so ItemId[i] pairs with ItemCount[i].
        count = bs.ReadUShort();
        ItemId = new int[count];
        ItemCount = new int[count];
        for (int i = 0; i < count; i++)
        {
            ItemId[i] = bs.ReadInt();
            ItemCount[i] = bs.ReadInt();
        }
        MsgSender.Instance.AddMsg(this);
    }
}
