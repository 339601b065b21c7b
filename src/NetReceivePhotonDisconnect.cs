/*
 * Ignores the packet body and passes 40000 to NetToBattleNotify.AddMessage.
 */
using CS.Net;
using UnityEngine;

public class NetReceivePhotonDisconnect
{
    public NetReceivePhotonDisconnect(NetPacket package)
    {
        NetToBattleNotify.AddMessage(40000);
    }
}
