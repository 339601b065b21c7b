/*
 * Parses the landing prize reply into MsgGetLandingPrize: TOID gives the message id, then the
 * player id and error code are read and the message queues itself on MsgSender.
 */
using CS.Net;


public class NetReceiveGetLandingPrize
{
    public NetReceiveGetLandingPrize(NetPacket package)
    {

        NetBitStream inputStream = new NetBitStream();
        inputStream.BeginRead(package);

        ushort msgid = 0;
        inputStream.TOID(out msgid);

        MsgGetLandingPrize msg = new MsgGetLandingPrize(inputStream, msgid);
    }
}

public class MsgGetLandingPrize : MsgBase
{
    public int PlayerId; //playerId 
    public int ErrorId;//vError

    public MsgGetLandingPrize(NetBitStream bs, ushort msgid) : base(msgid)
    {
        PlayerId = bs.ReadInt();
        ErrorId = bs.ReadInt();
        MsgSender.Instance.AddMsg(this);
    }
}
