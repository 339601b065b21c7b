/*
 * Reads a time value and a level from the packet and stores the level in GameProData.GvGOpenLevel.
 */
using CS.Net;
using UnityEngine;

public class NetReceiveGvGOpenLevel : MonoBehaviour
{

    public NetReceiveGvGOpenLevel(NetPacket packet) : base()
    {
        NetBitStream bs = new NetBitStream();

        bs.BeginRead(packet);
        int time = bs.ReadInt();
        int level = bs.ReadInt();
        GameProData.Inst().GvGOpenLevel = level;
    }
}
