/*
 * Reads the user id and the remaining time as two ints, then queues the message on MsgSender.
 */
using UnityEngine;

public class MsgDailyShopRefreshTime : MsgBase
{
    public int UserId;
    public int leftTime;

    public MsgDailyShopRefreshTime(CS.Net.NetBitStream bs, ushort msgid)
        : base(msgid)
    {
      

        UserId = bs.ReadInt();
        leftTime = bs.ReadInt();
        MsgSender.Instance.AddMsg(this);
    }
}
