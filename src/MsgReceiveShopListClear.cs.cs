/*
 * Reads one int, the player id, then queues the message for broadcast on MsgSender.
 */
using UnityEngine;

public class MsgReceiveShopListClear : MsgBase
{
    public int playerId;

    public MsgReceiveShopListClear(CS.Net.NetBitStream bs, ushort msgid)
        : base(msgid)
    {
       
        playerId = bs.ReadInt();
        MsgSender.Instance.AddMsg(this);
    }
}
