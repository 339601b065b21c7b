/*
 * Reads the message id with TOID, then MsgReceiveAbleRecharge reads a leading int, a level and a
 * result value and queues itself on MsgSender.
 */
using CS.Net;

public class NetReceiveAbleRecharge
{

    public NetReceiveAbleRecharge(NetPacket package)
    {

        NetBitStream bs = new NetBitStream();
        bs.BeginRead(package);
        ushort id = 0;
        bs.TOID(out id);
        MsgReceiveAbleRecharge msg = new MsgReceiveAbleRecharge(bs, id);

    }
}


public class MsgReceiveAbleRecharge : MsgBase
{
    public int AbelLevel;
    public bool AbleRecharge;

    public MsgReceiveAbleRecharge(NetBitStream bs, ushort msgid) : base(msgid)
    {
        int len = bs.ReadInt();
        AbelLevel = bs.ReadInt();
        int result = bs.ReadInt();
        // Only a result of exactly 1 sets AbleRecharge; 0, 2 or any other value gives false.
        AbleRecharge = result == 1 ? true : false;
        MsgSender.Instance.AddMsg(this);
    }
}
