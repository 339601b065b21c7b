/*
 * Parses one int, the player, from the stream and queues the message on MsgSender.
 */
using UnityEngine;

public class MsgClearDailyShopListInit : MsgBase
{
    public int player;

    public MsgClearDailyShopListInit(CS.Net.NetBitStream bs, ushort msgid)
        : base(msgid)
    {
     
        player = bs.ReadInt();

        MsgSender.Instance.AddMsg(this);
    }
}
