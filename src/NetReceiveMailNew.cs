/*
 * After TOID reads the message ID, MsgMailNew reads a player ID and a mail type into public
 * fields. It then queues itself through MsgSender.Instance.AddMsg.
 */
using UnityEngine;
using CS.Net;

public class NetReceiveMailNew {

    public NetReceiveMailNew(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(package);
        ushort MsgId = 0;
        bs.TOID(out MsgId);


        MsgMailNew msg = new MsgMailNew(bs, MsgId);
    }
}

public class MsgMailNew : MsgBase
{
    public int PlayerId;
    public int MailType;
    public MsgMailNew(NetBitStream bs, ushort msgid)
        : base(msgid)
    {
        PlayerId = bs.ReadInt();
        MailType = bs.ReadInt();

        MsgSender.Instance.AddMsg(this);
    }
}
