/*
 * Reads one string from an incoming packet into a private field and writes it to the Unity log.
 */
using CS.Net;
using UnityEngine;
/// <summary>
/// app下载地址
/// </summary>
public class NetIOSDownLoadAddress
{
    string vAppDlAddress;
    public NetIOSDownLoadAddress(NetPacket pack)
    {
        NetBitStream data = new NetBitStream();
        data.BeginRead(pack);
        vAppDlAddress = data.ReadString();
        Debug.Log("苹果APP下载地址::" + vAppDlAddress);

    }
}
