/*
 * Reads nothing from the packet. It logs an error-level line and sets isShowRedIconByVideo to
 * true.
 */
using UnityEngine;
using CS.Net;

public class NetReceiveNewVideo {

    public NetReceiveNewVideo(NetPacket package)
    {
        Debug.LogError("NetReceiveNewVideo");
        GameProData.Inst().isShowRedIconByVideo = true;
    }

}
