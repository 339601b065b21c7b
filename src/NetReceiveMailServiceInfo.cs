/*
 * Parses one service mail: MailServiceInfoData builds a MailServiceInfo from the stream, adds it
 * to GameProData's ServiceMails store, and only then queues itself on MsgSender.
 */
using CS.Net;
using System;
using UnityEngine;

public class NetReceiveMailServiceInfo
{
    public NetReceiveMailServiceInfo(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(package);
        ushort id = 0;
        bs.TOID(out id);
        MailServiceInfoData msg = new MailServiceInfoData(bs, id);
    }

}
public class MailServiceInfoData : MsgBase
{
    public MailServiceInfo mail;
    public MailServiceInfoData(NetBitStream bs, ushort msgid) : base(msgid)
    {
        // MailServiceInfo reads its own fields, so this must run while the stream sits just after
        // the message id.
        mail = new MailServiceInfo(bs);
        GameProData.Inst().ServiceMails.AddMail(mail);
        MsgSender.Instance.AddMsg(this);
    }
}

public class MailServiceInfo
{
    public int PlayerID;
    public int MailId;
    public int State;
    public int Type;
    public string Title;
    public string PlayerName;
    public string PlayerDesc;
    public DateTime CreateTime;
    public int ServiceId;
    public string ServiceName;
    public string ServiceDesc;
    public DateTime ServiceReplyTime;

    /// <summary>
    /// Fields follow a fixed wire order; strings use fixed lengths of 128, 32 and 256 and pass
    /// through GameStaticData.GetNormalName, and both times are ints converted by
    /// Utility.Time_tToDateTime.
    /// </summary>
    public MailServiceInfo( NetBitStream bs)
    {
        PlayerID = bs.ReadInt();
        MailId = bs.ReadInt();
        State = bs.ReadInt();
        Type = bs.ReadInt();
        Title = GameStaticData.GetNormalName(bs.ReadFixLengthString(128));
        PlayerName = GameStaticData.GetNormalName(bs.ReadFixLengthString(32));
        PlayerDesc = GameStaticData.GetNormalName(bs.ReadFixLengthString(256));
        CreateTime = Utility.Time_tToDateTime(bs.ReadInt());
        ServiceId = bs.ReadInt();
        ServiceName = GameStaticData.GetNormalName(bs.ReadFixLengthString(32));
        ServiceDesc = GameStaticData.GetNormalName(bs.ReadFixLengthString(256));
        ServiceReplyTime = Utility.Time_tToDateTime(bs.ReadInt());
    }



}
