/*
 * Reads a player id and an error code as two ints, then queues itself with MsgSender.
 */
using System;
using CS.Net;
public class MsgPlayerStartQTeam : MsgBase
{
    public int PlayerId;
    public int ErroId;
    public MsgPlayerStartQTeam(NetBitStream bs, UInt16 msgid):base(msgid)
    {
        PlayerId = bs.ReadInt();
        ErroId = bs.ReadInt();
        MsgSender.Instance.AddMsg(this);
    }
}
