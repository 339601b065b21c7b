/*
 * Reads the gold repair reply, with the same layout as the diamond one: header int, result, cid,
 * mode.
 */
using CS.Net;
using UnityEngine;


public class NetReceiveDurableRepairByGold
{
    public NetReceiveDurableRepairByGold(NetPacket packet)
    {
        var inputStream = new NetBitStream();
        inputStream.BeginRead(packet);

        //读协议号
        inputStream.ReadInt();

        int result = inputStream.ReadInt();
        int cid = inputStream.ReadInt();
        int mode = inputStream.ReadInt();
        // Code 1 logs an unknown error and 2 a missing weapon. There is no code 3 here, so 0 and
        // every other value are silent.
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
        }
    
    }
}
