/*
 * Reads the reply to a free shop refresh and only logs it. Results 0, 1 and 2 each log their own
 * message, and any other value logs nothing. No game data is changed.
 */
using UnityEngine;
using CS.Net;

public class NetReceiveRefreshShopByFree {

    public NetReceiveRefreshShopByFree(NetPacket packet)
    {
        NetBitStream bs = new NetBitStream();

        bs.BeginRead(packet);

        int uId = bs.ReadInt();
        int result = bs.ReadInt();

        switch (result)
        {
            case 0:
                Debug.Log("表示成功");
                break;

            case 1:
                Debug.Log("未知错误");
                break;

            case 2:
                Debug.Log("没有免费次数");
                break;

            default:
                break;
        }
    }
}
