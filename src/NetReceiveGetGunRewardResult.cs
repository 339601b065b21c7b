/*
 * Parses the gun reward claim reply into MsgGetGunRewardResult: TOID gives the message id, the
 * player id and result code follow, and the message queues itself on MsgSender.
 */
using CS.Net;

public class NetReceiveGetGunRewardResult
{
    public NetReceiveGetGunRewardResult(NetPacket package)
    {
        NetBitStream inputStream = new NetBitStream();
        inputStream.BeginRead(package);
        ushort msgid = 0;
        inputStream.TOID(out msgid);

        MsgGetGunRewardResult msg = new MsgGetGunRewardResult(inputStream, msgid);
    }
}

public class MsgGetGunRewardResult : MsgBase
{
    public int playerId;

    public int result;

    public MsgGetGunRewardResult(NetBitStream bs, ushort msgid)
        : base(msgid)
    {
        playerId = bs.ReadInt();
		result = bs.ReadInt();


        MsgSender.Instance.AddMsg(this);

    }
}
