/*
 * After TOID reads the message id, MailServiceListData reads a player id and an error code and
 * queues itself on MsgSender; it carries no mail entries itself.
 */
using CS.Net;

public class NetReceiveMailServiceList
{
    public NetReceiveMailServiceList(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(package);
        ushort id = 0;
        bs.TOID(out id);
        MailServiceListData msg = new MailServiceListData(bs, id);
    }

}
public class MailServiceListData : MsgBase
{
    public int PlayerID;
    public int ErrorCode;
    public MailServiceListData(NetBitStream bs, ushort msgid) : base(msgid)
    {
        PlayerID = bs.ReadInt();
        ErrorCode = bs.ReadInt();
        MsgSender.Instance.AddMsg(this);
    }
}
