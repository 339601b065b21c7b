/*
 * Handles the reply to fitting a part onto a weapon. After the player id it reads an error code
 * and fires GameProData's onItemReplace only for 0. Codes 1 to 7 log a reason, and any other code
 * logs a generic line.
 */
using UnityEngine;
using CS.Net;

public class NetReceiveWeaponLoadFit
{
    public NetReceiveWeaponLoadFit(NetPacket packet)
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
                GameProData.Inst().onItemReplace.Invoke();
                break;
            case 1: //表示未知错误
                Debug.Log("表示未知错误");
                break;
            case 2: //2表示部位不存在
                Debug.Log("表示部位不存在");
                break;
            case 3: //表示武器不存在
                Debug.Log("表示武器不存在");
                break;
            case 4://4表示不是部件
                Debug.Log("表示不是部件");
                break;
            case 5://5武器位置不能放部件
                Debug.Log("武器位置不能放部件");
                break;
            case 6://6枪系不符
                Debug.Log("枪系不符");
                break;
            case 7://7COST负重不足
                Debug.Log("武器COST负重不足");
                break;
            default :
                Debug.Log("----7214消息返回-----");
                break;
        }
        // Weapon id and part are read after the switch for every code, failures included, and are
        // not passed on.
        int wordId = bs.ReadInt();
        int part = bs.ReadInt();
    }
}
