/*
 * Handles the free gold draw reply by reading user id, result and needed coins and logging the
 * result. Only result 0 sets GameStaticData.winStoreDataChangeed, and other codes are just logged.
 */
using UnityEngine;
using CS.Net;

public class NetReceiveGoldDrawFree 
{

    public NetReceiveGoldDrawFree(NetPacket packet)
    {
        NetBitStream nsRead = new NetBitStream();
        nsRead.BeginRead(packet);
        int userId = nsRead.ReadInt();
        int result = nsRead.ReadInt();
        int needCoins = nsRead.ReadInt();

        switch (result)
        {
            case 0:
                Debug.Log("金币免费抽?成功");
                GameStaticData.winStoreDataChangeed = true;
                break;
            case 1:
                Debug.Log("金币免费抽?=== 未知错误");
                break;
            case 2:
                Debug.Log("金币免费抽?=== cd时间错误");
                break;
            case 3:
                Debug.Log("金币免费抽?=== 超过当?免费次数 ");
                break;
        }
    }
}
