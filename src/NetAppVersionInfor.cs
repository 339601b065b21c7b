/*
 * Reads four integers in order from an incoming packet into private fields that all start at -1.
 */
using CS.Net;
using UnityEngine;

public class NetAppVersionInfor
{
    int vAppMinVersion = -1;
    int vAppMaxVersion = -1;
    int vAppResMinVersion = -1;
    int vAppResMaxVersion = -1;
    public NetAppVersionInfor(NetPacket package)
    {
        // If any read throws, the exception is logged and swallowed, so every field not yet read
        // keeps its initial -1.
        try
        {
            NetBitStream bs = new NetBitStream();
            Debug.Log("APP最小版本号//   ");
            bs.BeginRead(package);
            vAppMinVersion = bs.ReadInt();
            vAppMaxVersion = bs.ReadInt();
            vAppResMinVersion = bs.ReadInt();
            vAppResMaxVersion = bs.ReadInt();
        }
        catch (System.Exception e)
        {
            Debug.LogException(e);
        }
    }
}
