/*
 * Reads an item-use reply: the header int, a result code, the player id and the new count, then
 * only logs the outcome.
 */
using UnityEngine;



using CS.Net;

public class NetReceiveFightItemCount
{
    public NetReceiveFightItemCount(NetPacket package)
    {
        NetBitStream inputStream = new NetBitStream();
        inputStream.BeginRead(package);

        int protocalID = inputStream.ReadInt();


        int result = inputStream.ReadInt();
        int playerId = inputStream.ReadInt();
        int newTimes = inputStream.ReadInt();

        // 0 is success and 1 an unknown error. Any other code, such as 2, is logged as too few
        // items.
        if (result == 0)
        {
            Debug.Log("使用成功");
        }
        else if (result == 1)
        {
            Debug.Log("未知错误");
        }
        else
        {
            Debug.Log("物品数量不足");
        }

    }

}
