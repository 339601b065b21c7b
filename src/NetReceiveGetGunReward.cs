/*
 * Parses the gun reward state into MsgGetGunReward: after TOID come the player id and four ints
 * that fill a new GetGunReward, and the message then queues itself on MsgSender.
 */
using CS.Net;

public class NetReceiveGetGunReward
{
    public NetReceiveGetGunReward(NetPacket package)
    {
        NetBitStream inputStream = new NetBitStream();
        inputStream.BeginRead(package);
        ushort msgid = 0;
        inputStream.TOID(out msgid);

        MsgGetGunReward msg = new MsgGetGunReward(inputStream, msgid);
    }
}

public class MsgGetGunReward : MsgBase
{
    public int playerId;

    public GetGunReward reward;

    public MsgGetGunReward(NetBitStream bs, ushort msgid)
        : base(msgid)
    {
		reward = new GetGunReward();

        playerId = bs.ReadInt();
		reward.hasRecord = bs.ReadInt();
		reward.LeftTime = bs.ReadInt();
		reward.itemId = bs.ReadInt();
		reward.itemNum = bs.ReadInt();

        MsgSender.Instance.AddMsg(this);

    }
}

public class GetGunReward
{
	public int hasRecord;
	public int LeftTime;

	public int itemId;
	public int itemNum;

	/// <summary>
	/// Not filled from the packet, so it stays 0 here.
	/// </summary>
	public float GetTime;

}
