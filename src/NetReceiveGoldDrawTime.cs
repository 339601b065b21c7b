/*
 * Handles the multi draw reply by reading user id, result and needed coins and only logging the
 * result code. Unlike the free draw, it sets no state for any code.
 */
using UnityEngine;
using CS.Net;

/// <summary>
/// 多次抽奖
/// </summary>
public class NetReceiveGoldDrawTime 
{
    public NetReceiveGoldDrawTime(NetPacket packet)
    {
        NetBitStream nsRead = new NetBitStream();
        nsRead.BeginRead(packet);
        int userId = nsRead.ReadInt();
        int result = nsRead.ReadInt();
        int needCoins = nsRead.ReadInt();

        switch (result)
        {
            case 0:
                Debug.Log("金币抽奖成功");
                break;
            case 1:
                Debug.Log("金币抽奖 未知错误");
                break;
            case 2:
                Debug.Log("金币抽奖 金币不足");
                break;
            case 3:
                Debug.Log("金币抽奖错误 必须是1和9的数字");
                break;
        }
    }
}
