/*
 * Reads one string from an incoming packet into a private field and writes it to the Unity log.
 */
using CS.Net;
using UnityEngine;

/// <summary>
/// 玩家下载安卓包地址
/// </summary>
public class NetAndroidDownLoadAddress
{
    string vAndroidAddress = string.Empty;
    public NetAndroidDownLoadAddress(NetPacket pack)
    {
        NetBitStream data = new NetBitStream();
        data.BeginRead(pack);
        vAndroidAddress = data.ReadString();
        Debug.Log("安卓APP下载地址::" + vAndroidAddress);
    }
}
