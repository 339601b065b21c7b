/*
 * Reads eight consecutive integers from an incoming packet into locals, in the fixed order the
 * packet lays them out.
 */
using CS.Net;

public class NetReceiveAccessories
{
    public NetReceiveAccessories(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(package);
        int msgType = bs.ReadInt();
        int plyaerId = bs.ReadInt();
        int dataId = bs.ReadInt();
        int sum = bs.ReadInt();
        int str = bs.ReadInt();
        int int0 = bs.ReadInt();
        int int1 = bs.ReadInt();
        int int2 = bs.ReadInt();
    }
}
