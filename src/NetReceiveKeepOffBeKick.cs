/*
 * TOID reads the message ID, and then MsgKeepOffBeKick reads its fields and queues itself with
 * MsgSender.
 */
using UnityEngine;
using CS.Net;

public class NetReceiveKeepOffBeKick  {

    public NetReceiveKeepOffBeKick(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(package);
        ushort msgId = 0;
        bs.TOID(out msgId);

        MsgKeepOffBeKick msg = new MsgKeepOffBeKick(bs, msgId);

    }

}

public class MsgKeepOffBeKick : MsgBase
{
    public int LeftCount;
    public int TotalCount;
    public int State;

    public MsgKeepOffBeKick(NetBitStream bs, ushort msgid)
        : base(msgid)
    {
        // This first int is read only to move past it. The left count, total count and state must
        // follow in exactly this order.
        bs.ReadInt();
        LeftCount = bs.ReadInt();
        TotalCount = bs.ReadInt();
        State = bs.ReadInt();

        MsgSender.Instance.AddMsg(this);
    }
}
