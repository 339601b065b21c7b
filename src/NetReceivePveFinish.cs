/*
 * Reads a PVE finish report of seven ints and sets isLandLoginServerOK unless the player id is 0.
 * A player id of 0 logs and returns early. The counts and time are read but not used.
 */
using UnityEngine;
using CS.Net;

public class NetReceivePveFinish
{

    public NetReceivePveFinish(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();

        bs.BeginRead(package);

        int messageId = bs.ReadInt();
        int playerId = bs.ReadInt();
        int result = bs.ReadInt();
        int pveTime = bs.ReadInt();
        int heroKillCount=bs.ReadInt();
        int killCount=bs.ReadInt();
        int headShotCount=bs.ReadInt();
        switch (playerId)
        {
            case 0:
                Debug.Log("鍒涘缓澶辫触");
                return;
            default:
                break;
        }
        Debug.Log("111鎴愬姛");
        GameProData.Inst().ServerData.isLandLoginServerOK = true;
    }

}
