/*
 * Builds the all-mail-reward result from local data: MsgGetAllMailRewardData reads nothing from
 * the stream, collects and removes every mail with an item id above 0 in either slot, and queues
 * itself.
 */
using System.Collections.Generic;
using CS.Net;



public class NetReceiveGetAllMailReward
{
    public NetReceiveGetAllMailReward(NetPacket package)
    {
        NetBitStream inputStream = new NetBitStream();
        inputStream.BeginRead(package);

        ushort msgid = 0;
        inputStream.TOID(out msgid);

        MsgGetAllMailRewardData msg = new MsgGetAllMailRewardData(inputStream, msgid);
    }
}

public class MsgGetAllMailRewardData : MsgBase
{
    public List<int> Mails;

    public MsgGetAllMailRewardData(NetBitStream bs, ushort msgid)
        : base(msgid)
    {
        Mails = new List<int>();
        var list = GameProData.Inst().Mails.Mails;
        for (int i = 0; i < list.Count; i++)
        { 
            var mail = list[i];
            if (mail.Item0Id > 0 || mail.Item1Id > 0)
            {
                Mails.Add(mail.MailId);
                GameProData.Inst().Mails.RemoveMail(mail.MailId);
                // Stepping i back makes the next pass test index i again, so whatever mail then
                // sits at that index is also checked.
                i--;
            }
        }

        MsgSender.Instance.AddMsg(this);
    }
}
