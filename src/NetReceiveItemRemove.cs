/*
 * A user ID is read after the message ID but before the message is built, so MsgItemRemove's first
 * read is the server item ID. The message removes that ID from ServerEquipData and then queues
 * itself with MsgSender.
 */
using UnityEngine;
using CS.Net;

public class NetReceiveItemRemove  {

    public NetReceiveItemRemove(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(package);
        ushort msgId = 0;
        bs.TOID(out msgId);
        int userId = bs.ReadInt();

        MsgItemRemove msg = new MsgItemRemove(bs, msgId);
    }

}

public class MsgItemRemove : MsgBase
{

    public int serverId;

    public MsgItemRemove(NetBitStream bs, ushort msgid)
        : base(msgid)
    {
        serverId = bs.ReadInt();
        ServerEquipData.Inst().Remove(serverId);

        MsgSender.Instance.AddMsg(this);
    }

}
