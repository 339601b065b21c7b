/*
 * After TOID reads the message id, MailServiceData reads a player id and an error code from the
 * stream and queues itself on MsgSender for listeners.
 */
using CS.Net;
using UnityEngine;

public class NetReceiveMailService
{
    public NetReceiveMailService(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(package);
        ushort id = 0;
        bs.TOID(out id);
        MailServiceData msg = new MailServiceData(bs, id);
    }

}
public class MailServiceData : MsgBase
{
    public int PlayerID;
    public int ErrorCode;
    public MailServiceData(NetBitStream bs, ushort msgid) : base(msgid)
    {
        PlayerID = bs.ReadInt();
        ErrorCode = bs.ReadInt();
        MsgSender.Instance.AddMsg(this);
    }
}
