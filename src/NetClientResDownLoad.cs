/*
 * Reads one string from an incoming packet into a private field and writes it to the Unity log.
 */
using CS.Net;
using UnityEngine;
/// <summary>
/// 资源跟新下载地址
/// </summary>
public class NetClientResDownLoad
{
    string ClientResDownLoad;
    public NetClientResDownLoad(NetPacket pack)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(pack);
        ClientResDownLoad = bs.ReadString();
        Debug.Log("客户端资源更新地址::" + ClientResDownLoad);
    }
}
