/*
 * Decodes a packet into MsgActivityLandingPrizeOpen: TOID reads the message id, then the
 * constructor reads four ints in a fixed order and queues the filled message with
 * MsgSender.Instance.
 */
using CS.Net;
using UnityEngine;
public class NetReceiveActivityLandingPrizeOpen
{
    public NetReceiveActivityLandingPrizeOpen(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(package);

        ushort msgid = 0;

        bs.TOID(out msgid);
        MsgActivityLandingPrizeOpen msg = new MsgActivityLandingPrizeOpen(bs, msgid);
    }
}

public class MsgActivityLandingPrizeOpen : MsgBase
{
    //LandingPrizeOpenVO    
    public int PlayerId;
    public int IsOpen;
    public int OpenTime;
    public int CloseTime;

    public MsgActivityLandingPrizeOpen(NetBitStream bs, ushort msgid)
        : base(msgid)
    {
        // The four reads must follow the sender's field order; since all are ints, a swapped order
        // would mix values without any error.
        PlayerId = bs.ReadInt();
        IsOpen = bs.ReadInt();
        OpenTime = bs.ReadInt();
        CloseTime = bs.ReadInt();
        MsgSender.Instance.AddMsg(this);
    }
}
