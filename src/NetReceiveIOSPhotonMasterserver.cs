/*
 * Reads a single string from the packet into a local variable.
 */
using CS.Net;

public class NetReceiveIOSPhotonMasterserver
{
    public NetReceiveIOSPhotonMasterserver(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(package);
        string ip = bs.ReadString();
    }
}
