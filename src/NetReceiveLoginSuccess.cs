/*
 * Reads a byte file-name length and a ushort information length first, then two strings of exactly
 * those lengths, into a new CustomLoginData. The record is added to GameProData's LoginList, and
 * its information string is passed to a new Announce. Both lengths must be read before either
 * string, because the strings follow both length fields in the packet.
 */
using UnityEngine;
using CS.Net;
using System.Collections.Generic;
//登陆返回成功之后的通知.
public class NetReceiveLoginSuccess : MonoBehaviour
{
    private CustomLoginData vData;
    List<CustomLoginData> vServerList = new List<CustomLoginData>();
    public NetReceiveLoginSuccess(NetPacket package)
    {
        NetBitStream readBset = new NetBitStream();
        readBset.BeginRead(package);
        vData = new CustomLoginData();

        vData.FileNameLength = readBset.ReadByte();                                        //--服务器信息文件名长度
        vData.InforLength = readBset.ReadUShort();
        // For lengths 10 and 200 this gives 210. The cast to ushort wraps any sum above 65535.
        ushort vTotalLength = (ushort)(vData.FileNameLength+vData.InforLength);
        vData.FileName = readBset.ReadFixLengthString(vData.FileNameLength);               //--文件名
        vData.Information = readBset.ReadFixLengthString(vData.InforLength);               //--库22存储服务器信息
        Debug.Log("NetReceiveLoginSuccess---::--" + vData.FileName);
        Debug.Log("NetReceiveLoginSuccess---::--" + vData.Information);
        GameProData.Inst().LoginList.AddItem(vData);
        Announce vInfo = new Announce(vData.Information);
    }
}
