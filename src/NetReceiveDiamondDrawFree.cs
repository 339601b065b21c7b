/*
 * The constructor accepts a packet but reads and changes nothing.
 */
using UnityEngine;
using CS.Net;

public class NetReceiveDiamondDrawFree
{
    public NetReceiveDiamondDrawFree(NetPacket packet)
    {
    }
}
