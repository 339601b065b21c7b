/*
 * Handles the mail reward reply: after the message id is read, MsgGetMailRewardData reads user id,
 * error code and mail id, removes that mail from the local mail list and queues itself for
 * MsgSender.
 */
using UnityEngine;
using CS.Net;
/// <summary>
/// 领取邮件奖励D4
/// </summary>
public class NetReceiveGetMailReward
{
    public NetReceiveGetMailReward(NetPacket package)
    {
        NetBitStream ns = new NetBitStream();
        ns.BeginRead(package);
        ushort id = 0;
        ns.TOID(out id);
        MsgGetMailRewardData mData = new MsgGetMailRewardData(ns, id);
    }
}

public class MsgGetMailRewardData : MsgBase
{
    public int userId;
    public int errorCode;
    public int mailId;

    public MsgGetMailRewardData(NetBitStream bs, ushort msgid)
        : base(msgid)
    {
        userId = bs.ReadInt();
        errorCode = bs.ReadInt();
        mailId = bs.ReadInt();
       
        // The mail is removed for any errorCode value, since nothing checks the code first.
        GameProData.Inst().Mails.RemoveMail(mailId);

        MsgSender.Instance.AddMsg(this);
    }
}
