/*
 * Reads the message id with TOID, then builds an MsgGashponNumData that reads a gashapon id, an
 * item id and an item count and queues itself on MsgSender.
 */
using CS.Net;
using UnityEngine;
public class NetReceiveGashaponNumChange
{
    public NetReceiveGashaponNumChange(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(package);
        ushort id = 0;
        bs.TOID(out id);
        MsgGashponNumData msg = new MsgGashponNumData(bs, id);
    }
}
public class MsgGashponNumData: MsgBase
{
    public int id;
    public int gashaponId;
    public int itemId;
    public int itemNum;
    public MsgGashponNumData(NetBitStream bs, ushort msgid): base(msgid)
    {
        // The first integer is read and discarded only to move the stream to gashaponId.
        bs.ReadInt();
        gashaponId = bs.ReadInt();
        itemId = bs.ReadInt();
        itemNum = bs.ReadInt();
        Debug.LogError(id + " | " + gashaponId + "  |  " + itemId + "  |  " + itemNum);
        MsgSender.Instance.AddMsg(this);
    }
}
