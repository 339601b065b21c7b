/*
 * TOID reads the message ID, then MsgReceiveMailData reads a full mail record into a new DataMail.
 * A mail whose Valid field is 1 is added to GameProData's Mails. The OnMailUpdated callback runs
 * whenever it is set, valid mail or not, and the message is queued with MsgSender last.
 */
using UnityEngine;
using CS.Net;

public class NetReceiveMail
{
    public NetReceiveMail( NetPacket package)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(package);
        ushort MsgId = 0;
        bs.TOID(out MsgId);

        MsgReceiveMailData msg = new MsgReceiveMailData(bs, MsgId);
    }
}

public class MsgReceiveMailData : MsgBase
{
    public DataMail mail;

    public MsgReceiveMailData(NetBitStream bs, ushort msgid)
        : base(msgid)
    {
        mail = new DataMail();
        mail.UserId = bs.ReadInt();
        // This ushort is read only to move past it. Every later field depends on that position.
        int len = bs.ReadUShort();
        mail.MailId = bs.ReadInt();
        mail.SenderId = bs.ReadInt();
        mail.ReceiverId = bs.ReadInt();
        mail.Item0Id = bs.ReadInt();
        mail.Item0Count = bs.ReadInt();
        mail.Item1Id = bs.ReadInt();
        mail.Item1Count = bs.ReadInt();
        mail.CreatedTime = Utility.Time_tToDateTime(bs.ReadInt());
        mail.Valid = bs.ReadInt();
        // The sender name is a fixed 32-character field, while the title and content are read with
        // ReadString.
        mail.SenderName = bs.ReadFixLengthString(32);
        mail.TitleStr = bs.ReadString();
        mail.ContentStr = bs.ReadString();
        mail.IsQQ = bs.ReadInt();
        mail.IsService = bs.ReadInt();
        mail.IsRead = bs.ReadInt();

        if (mail.Valid == 1) GameProData.Inst().Mails.AddMail(mail);
        if (GameProData.Inst().OnMailUpdated != null)
            GameProData.Inst().OnMailUpdated();

        MsgSender.Instance.AddMsg(this);
    }
}
