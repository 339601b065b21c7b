/*
 * Reads the equipment upgrade info reply: after the header int comes an error code, which is
 * logged as a raw value and then by meaning.
 */
using CS.Net;
using UnityEngine;


public class NetReceiveGetEquipIntensifyInfo:MonoBehaviour
{
    public NetReceiveGetEquipIntensifyInfo(NetPacket packet)
    {
        NetBitStream inputStream = new NetBitStream();
        inputStream.BeginRead(packet);
        inputStream.ReadInt();

        int vError = inputStream.ReadInt();

        Debug.Log("vError -----------------------" + vError);
        // 0 is success. 1 to 6 are unknown error, no item, too little gold, too few diamonds, too
        // little honor and already bought. Other codes log only the raw value.
        switch (vError)
        {
            case 0:
                Debug.Log("表示成功");
                break;
            case 1:
                Debug.Log("未知错误");
                break;
            case 2:
                Debug.Log("没有物品");
                break;
            case 3:
                Debug.Log("金币不足");
                break;
            case 4:
                Debug.Log("钻石不足");
                break;
            case 5:
                Debug.Log("荣誉不足");
                break;
            case 6:
                Debug.Log("已经购买了");
                break;
        }
    }
}
