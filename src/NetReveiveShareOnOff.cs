/*
 * Reads a share switch value after the player id and stores it in
 * GameRunningData.Instance.ShareLock.
 */
using UnityEngine;
using CS.Net;


/// <summary>
/// 功能开关协议
/// </summary>
public class NetReveiveShareOnOff
{

    public NetReveiveShareOnOff(NetPacket packet)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(packet);

        int playerId = bs.ReadInt();
        int share = bs.ReadInt();

        GameRunningData.Instance.ShareLock = share;

	
	}
}
