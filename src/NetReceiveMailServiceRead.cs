/*
 * After TOID reads the message id, MailServiceReadData reads a player id, a mail id and an error
 * code, asks ServiceMails to update that mail's state, then queues itself on MsgSender.
 */
using CS.Net;

public class NetReceiveMailServiceRead
{
    public NetReceiveMailServiceRead(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(package);
        ushort id = 0;
        bs.TOID(out id);
        MailServiceReadData msg = new MailServiceReadData(bs, id);
    }

}
public class MailServiceReadData : MsgBase
{
    public int PlayerID;
    public int MailId;
    public int ErrorCode;
    public MailServiceReadData(NetBitStream bs, ushort msgid) : base(msgid)
    {
        PlayerID = bs.ReadInt();
        MailId = bs.ReadInt();
        ErrorCode = bs.ReadInt();
        GameProData.Inst().ServiceMails.UpdateState(MailId);
        MsgSender.Instance.AddMsg(this);
    }
}
