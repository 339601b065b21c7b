/*
 * Handles the reply to removing a fitted item. After the player id it reads an error code, and
 * only code 0 fires GameProData's onRemoveOneItem; codes 1 and 2 are just logged and other codes
 * are ignored.
 */
using UnityEngine;
using CS.Net;

public class NetReceiveUninstallFit
{

    public NetReceiveUninstallFit(NetPacket packet)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(packet);
        //读取玩家id
        bs.ReadInt();
        int Error = bs.ReadInt();
        switch (Error)
        {
            case 0: //表示成功
                Debug.Log("表示成功");
                GameProData.Inst().onRemoveOneItem.Invoke();
                break;
            case 1: //1表示未知错误
                Debug.Log("1表示未知错误");
                break;
            case 2: //2表示武器不存在
                Debug.Log("2表示武器不存在");
                break;
            default:
                break;
        }
    }
}
