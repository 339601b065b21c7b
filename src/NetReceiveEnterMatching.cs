/*
 * Marks matchmaking as entered when the server confirms it and raises EnterMatchingChang; nothing
 * after the leading player id is read.
 */
using UnityEngine;
using CS.Net;

/// <summary>
/// 客户端接收是否加入匹配成功
/// </summary>
public class NetReceiveEnterMatching
{
    public NetReceiveEnterMatching(NetPacket packet)
    {
        NetBitStream bitStream = new NetBitStream();
        bitStream.BeginRead(packet);

        int nsPlayerId = bitStream.ReadInt();

        GameProData.Inst().LockSwapMatchMode = false;  //先到快速开始..再加入组队匹配...切换锁取消
        GameProData.Inst().IsMatching = true;           //客户端界面禁止其他操作
        ReceiveNotify.AddMessage((int)NetTeam.EI.EnterMatchingChang);
    }
}
