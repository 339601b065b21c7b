/*
 * Reads six consecutive integers from an incoming packet into locals, in the order the packet lays
 * them out.
 */
using CS.Net;

public class NetReceiveAccessoriesSynthetic
{
    public NetReceiveAccessoriesSynthetic(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(package);
        int msgType = bs.ReadInt();
        int plyaerId = bs.ReadInt();
        int dataId = bs.ReadInt();
        int sum = bs.ReadInt();
        int str = bs.ReadInt();
        int int0 = bs.ReadInt();
    }
}
