/*
 * Parses a gashapon selection into MsgGashponSelectList: after TOID one int is skipped, then an id
 * and two item id and count pairs are read before the message queues itself on MsgSender.
 */
using CS.Net;

public class NetReceiveGashponSelectList
{
    public NetReceiveGashponSelectList(NetPacket package)
    {
        NetBitStream inputStream = new NetBitStream();
        inputStream.BeginRead(package);
        ushort msgid = 0;
        inputStream.TOID(out msgid);

        MsgGashponSelectList msg = new MsgGashponSelectList(inputStream, msgid);

    }
}

public class MsgGashponSelectList : MsgBase
{

    /// <summary>
    /// The pairs are fixed at two, unlike a counted list.
    /// </summary>
    public int id;
    public int itemId0;
    public int itemNum0;
    public int itemId1;
    public int itemNum1;

    public MsgGashponSelectList(NetBitStream bs, ushort msgid)
        : base(msgid)
    {

        bs.ReadInt();
        id = bs.ReadInt();
        itemId0 = bs.ReadInt();
        itemNum0 = bs.ReadInt();
        itemId1 = bs.ReadInt();
        itemNum1 = bs.ReadInt();

        MsgSender.Instance.AddMsg(this);

    }

}
