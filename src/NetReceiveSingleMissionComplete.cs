/*
 * The wrapper reads the message id, then the message reads the user id and an error id and queues
 * itself with MsgSender.
 */
using CS.Net;

public class NetReceiveSingleMissionComplete {
	public NetReceiveSingleMissionComplete (NetPacket package)
	{
		NetBitStream bs=new NetBitStream ();
		bs.BeginRead (package);
		ushort msgid = 0;
		bs.TOID (out msgid);
		MsgReceiveSingleMissionComplete msgBase = new MsgReceiveSingleMissionComplete (bs, msgid);

	}
}

public class MsgReceiveSingleMissionComplete : MsgBase
{

    public int UserId;
    public int ErrorId;
    public MsgReceiveSingleMissionComplete(NetBitStream bs, ushort msgid) : base(msgid)
    {

        UserId = bs.ReadInt();
        ErrorId = bs.ReadInt();

        MsgSender.Instance.AddMsg(this);
    }
}
