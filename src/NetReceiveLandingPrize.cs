/*
 * After TOID reads the message ID, MsgLandingPrize reads the player ID, days ID and landing flag,
 * in that order, into public fields. It then queues itself with MsgSender.Instance.AddMsg.
 */
using UnityEngine;
using CS.Net;

public class NetReceiveLandingPrize  {

    public NetReceiveLandingPrize(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(package);
        ushort msgId = 0;
        bs.TOID(out msgId);

        MsgLandingPrize msg = new MsgLandingPrize(bs, msgId);
    }
}

public class MsgLandingPrize : MsgBase
{
    public int PlayerId;
    public int DaysId;
    public int IsLanding;
    public MsgLandingPrize(NetBitStream bs, ushort msgid)
        : base(msgid)
    {
        PlayerId = bs.ReadInt();
        DaysId = bs.ReadInt();
        IsLanding = bs.ReadInt();

        MsgSender.Instance.AddMsg(this);
    }
}
