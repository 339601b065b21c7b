/*
 * Reads past the user ID and stores the raw result code in GameProData's mKickPlayerState without
 * checking its range.
 */
using UnityEngine;
using CS.Net;

public class NetReceiveKickState
{
    public NetReceiveKickState(NetPacket package)
    {
        NetBitStream readBset = new NetBitStream();
        readBset.BeginRead(package);
        int userId = readBset.ReadInt();
        int result = readBset.ReadInt();        //0 表示成功    1 在两分钟内 不可重复发送    2 指定玩家已经踢人中    3 指定玩家已经踢过    4 30级要玩家不足级数不能踢
        GameProData.Inst().mKickPlayerState = result;
    }
}
