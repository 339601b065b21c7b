/*
 * Receives the qualifying finish-result packet and only logs its own class name; nothing in the
 * packet is read.
 */
using CS.Net;
using UnityEngine;

public class NetRecevieQualifyingFinishResult : ObjDebug {

    public NetRecevieQualifyingFinishResult(NetPacket package) {
        Log(" NetRecevieQualifyingFinishResult ");
    }

 

}
