/*
 * Opens the incoming packet for reading with BeginRead.
 */
using CS.Net;

public class NetReceiveClearAllMail
{
    public NetReceiveClearAllMail(NetPacket package)
    {
        NetBitStream mReceiveNetBitStream = new NetBitStream();
        mReceiveNetBitStream.BeginRead(package);
    }
}
