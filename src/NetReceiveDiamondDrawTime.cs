/*
 * Reads a diamond draw reply: a header int, a result code and a count, then logs the outcome.
 */
using UnityEngine;
using CS.Net;

public class NetReceiveDiamondDrawTime
{
    public NetReceiveDiamondDrawTime(NetPacket packet)
    {
        NetBitStream inputStream = new NetBitStream();
        inputStream.BeginRead(packet);

        //读协议号
        inputStream.ReadInt();

        int result = inputStream.ReadInt();
        int times = inputStream.ReadInt();

        // Codes 0 to 3 mean success, unknown error, too few diamonds, and a count other than 1 or
        // 9. Any other code logs nothing.
        switch (result)
        {
            case 0:
                Debug.Log("钻石抽奖成功");
                break;
            case 1:
                Debug.Log("钻石抽奖失败 未知错误");
                break;
            case 2:
                Debug.Log("钻石抽奖失败 钻石不足");
                break;
            case 3:
                Debug.Log("钻石抽奖失败 必须是1和9才是有效的个数");
                break;
        }
    }
}
