/*
 * Reads past the size field and clears advertise data with GameStaticData.cleanAdverstiseData.
 */
using CS.Net;
using UnityEngine;

public class NetReceiveCleanParadrop
{
    public NetReceiveCleanParadrop(NetPacket packet)
    {
        Debug.LogError("NetReceiveCleanParadrop");
        NetBitStream mReceiveNetBitStream = new NetBitStream();
        mReceiveNetBitStream.BeginRead(packet);
        int size = mReceiveNetBitStream.ReadInt();

        GameStaticData.cleanAdverstiseData();
    }

}
