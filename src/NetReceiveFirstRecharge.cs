/*
 * Parses the first-recharge reply into MsgFirstRecharge: TOID gives the message id, then the
 * player id and the hasRecord value are read and the message queues itself on MsgSender.
 */
using CS.Net;
using UnityEngine;


public class NetReceiveFirstRecharge
{
    public NetReceiveFirstRecharge(NetPacket package)
    {
        NetBitStream inputStream = new NetBitStream();
        inputStream.BeginRead(package);
        ushort msgid = 0;
        inputStream.TOID(out msgid);

        MsgFirstRecharge msg = new MsgFirstRecharge(inputStream, msgid);

    }
}

public class MsgFirstRecharge : MsgBase
{
    public int playerId;
    public int hasRecord;

    public MsgFirstRecharge(NetBitStream bs, ushort msgid)
        : base(msgid)
    {
        playerId = bs.ReadInt();
        hasRecord = bs.ReadInt();
        MsgSender.Instance.AddMsg(this);
    }
}
