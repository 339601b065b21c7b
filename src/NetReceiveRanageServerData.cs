/*
 * Its constructor receives a packet and reads nothing from it.
 */
using CS.Net;
using UnityEngine;

public class NetReceiveRanageServerData {

    public NetReceiveRanageServerData(NetPacket package)
    {
    }

}
