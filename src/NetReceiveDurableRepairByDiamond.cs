/*
 * Reads the diamond repair reply: a header int, then a result code, a cid and a mode, and logs
 * failures by code.
 */
using CS.Net;
using UnityEngine;


public class NetReceiveDurableRepairByDiamond
{
    public NetReceiveDurableRepairByDiamond(NetPacket packet)
    {
        var inputStream = new NetBitStream();
        inputStream.BeginRead(packet);

        //读协议号
        inputStream.ReadInt();

        int result = inputStream.ReadInt();
        int cid = inputStream.ReadInt();
        int mode = inputStream.ReadInt();
        // 1 is an unknown error, 2 a missing weapon and 3 too few diamonds. 0 and any unlisted
        // code change nothing.
        switch (result)
        {
            case 0:

                break;
            case 1:
                Debug.Log("表示未知错误");
                break;
            case 2:
                Debug.Log("表示武器不存在");
                break;
            case 3:
                Debug.Log("表示钻石不足");
                break;
        }

    }
}
