/*
 * Reads an error id and a debris id from the packet and keeps them in the receiver's own fields.
 */
using CS.Net;

public class NetReceiveDebrisSynthetic
{
    int vErrorId;
    int vDebrisId;
    public NetReceiveDebrisSynthetic(NetPacket packet)
    {
        NetBitStream mReceiveNetBitStream = new NetBitStream();
        mReceiveNetBitStream.BeginRead(packet);
        int size = mReceiveNetBitStream.ReadInt();
        vErrorId = mReceiveNetBitStream.ReadInt();
        vDebrisId = mReceiveNetBitStream.ReadInt();
    }
}
