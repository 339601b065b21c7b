/*
 * Reads a ushort count of game server records and adds each one to AppStartManager's server list
 * as soon as it is parsed.
 */
using UnityEngine;
using CS.Net;

/// <summary>
/// (完善)获得游戏服务器列表信息.cs
/// 【接收】返回游戏服务器推荐列表
/// </summary>
public class NetServerListInfor {
    /// <summary>
    /// 返回服务器列表构造函数
    /// </summary>
    /// <param name="package">Net package.</param>
    public NetServerListInfor(NetPacket package)
    {
        CS.Net.NetBitStream bs = new CS.Net.NetBitStream();
        bs.BeginRead(package);
        //服务器数量
        int count = bs.ReadUShort();

        for(int i=0;i<count;i++)
        {
            ServerData data = new ServerData();
            data.id = bs.ReadInt();
            data.newServerIP = bs.ReadIpAddress();
            data.newServerPost = bs.ReadUShort();
            data.isRecommend = bs.ReadByte();
            data.isNewServer = bs.ReadByte();
            data.GameServerISLand = bs.ReadByte();
            // The byte kept in None must be read so the player count and both names that follow
            // stay aligned.
            data.None = bs.ReadByte();
            data.GameServerPlayCount = bs.ReadInt();
            data.GameServerName = bs.ReadFixLengthString(32);
            data.GameUpServerName = bs.ReadFixLengthString(32);
            // Both names are read at fixed length 32 and passed through
            // GameStaticData.GetNormalName before the record is added.
            data.GameServerName = GameStaticData.GetNormalName(data.GameServerName);
            data.GameUpServerName = GameStaticData.GetNormalName(data.GameUpServerName);
            AppStart.AppStartManager.Inst.server.AddServer(data);
        }

    }
}
