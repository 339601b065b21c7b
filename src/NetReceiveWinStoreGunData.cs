using UnityEngine;
using CS.Net;
/// <summary>
/// 消息：老虎机抽奖武器.cs
/// </summary>
public class NetReceiveWinStoreGunData
{
    /// <summary>
    /// 老虎机抽奖武器
    /// </summary>
    /// <param name="pack">Net package.</param>
    public NetReceiveWinStoreGunData(NetPacket pack)
    {
    }
}
