/*
 * Reads the user id from the kick notice and always queues the kicked-from-room tip, whatever id
 * arrives.
 */
using CS.Net;
using UnityEngine;

public class NetReceiveMatchRoomBeKicked
{
    public NetReceiveMatchRoomBeKicked(NetPacket packet)
    {
        CS.Net.NetBitStream bs = new CS.Net.NetBitStream();
        bs.BeginRead(packet);

        int userId = bs.ReadInt();
        string errorTips = LanguageManager.GetText(LanguageKey.KILL_OUT_FROM_ROOM);

        InfoQueue.I.Enqueue(errorTips);

    }

}
