/*
 * Reads one version record after the player id: a version number, a file size and an MD5 string of
 * fixed length 33. It stores the record in GameProData.VersionInfos, indexed by its version
 * number.
 */
using UnityEngine;
using CS.Net;

public class NetReceiveVersionInfo 
{
    public NetReceiveVersionInfo(NetPacket packet)
    {
        NetBitStream bs =new NetBitStream();
        bs.BeginRead(packet);
        //玩家编号
        bs.ReadInt();
        VersionInfo info = new VersionInfo();
        info.Version=bs.ReadInt();
        info.FileSize=bs.ReadInt();
        info.MD5=bs.ReadFixLengthString(33);
        GameProData.Inst().VersionInfos[info.Version]=info;
    }
}


public class VersionInfo
{
   public int Version;
   public int FileSize;
   public string MD5;

    public VersionInfo() { }

    public void Debugggg()
    {
    }
}
