/*
 * Reads a ushort count of int pairs, adds each pair as a Record to the app server, and calls
 * RefreshRecord once after all of them are added.
 */
using UnityEngine;
using CS.Net;

/// <summary>
/// (完善)获得游戏服务器列表信息.cs
/// 【接收】返回游戏服务器推荐列表
/// </summary>
public class NewServerListInfo {
    /// <summary>
    /// 返回服务器列表构造函数
    /// </summary>
    /// <param name="package">Net package.</param>
    public  NewServerListInfo(NetPacket package)
    {
        CS.Net.NetBitStream bs = new CS.Net.NetBitStream();
        bs.BeginRead(package);

        //服务器数量
        int count = bs.ReadUShort();
        for (int i = 0; i < count; i++)
        {
            // C# evaluates arguments left to right, so the first int read becomes the first
            // constructor argument.
            AppStart.AppServer.Record r=new AppStart.AppServer.Record(bs.ReadInt(),bs.ReadInt());
            AppStart.AppStartManager.Inst.server.AddRecord(r);
        }
        
        AppStart.AppStartManager.Inst.server.RefreshRecord();
    }
}
