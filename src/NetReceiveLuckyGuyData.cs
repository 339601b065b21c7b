/*
 * The constructor receives a packet and reads nothing from it.
 */
using UnityEngine;
using CS.Net;

public  class NetReceiveLuckyGuyData {
    public NetReceiveLuckyGuyData(NetPacket pack)
    {



    }

}
