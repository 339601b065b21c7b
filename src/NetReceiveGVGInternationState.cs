/*
 * Reads the international-state packet's message id and reference int and acts on neither of them.
 */
using CS.Net;
using UnityEngine;

public class NetReceiveGVGInternationState
{
    public NetReceiveGVGInternationState(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(package);
        ushort msgid = 0;
        bs.TOID(out msgid);
        int reference = bs.ReadInt();
    }
}
