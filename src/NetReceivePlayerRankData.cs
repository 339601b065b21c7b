/*
 * Only logs that rank data changed; the packet body is not read.
 */
using UnityEngine;
using CS.Net;

public class NetReceivePlayerRankData : MonoBehaviour {

    public NetReceivePlayerRankData(NetPacket pack)
    {
        Debug.LogError("Rank信息变化");
    }
}
