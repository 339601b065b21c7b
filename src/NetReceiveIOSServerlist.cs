/*
 * Reads an integer and then a string from the packet into local variables.
 */
using CS.Net;

public class NetReceiveIOSServerlist
{
    public NetReceiveIOSServerlist(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(package);
        int id = bs.ReadInt();
        string ip = bs.ReadString();
    }
}
