/*
 * Skips the header int and stores the next int as GameStaticData.FightResultRemainNum.
 */
using UnityEngine;

using CS.Net;

public class NetReceiveFightResultRemain : MonoBehaviour
{
    public NetReceiveFightResultRemain(NetPacket packet)
    {
        NetBitStream inputStream = new NetBitStream();
        inputStream.BeginRead(packet);
        inputStream.ReadInt();

        GameStaticData.FightResultRemainNum = inputStream.ReadInt();
    }
}
