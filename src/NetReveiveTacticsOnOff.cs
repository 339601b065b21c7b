/*
 * Reads a tactics sound switch value after the player id and stores it in
 * FightTacticManager.mTacticsSoundServerPrefs.
 */
using UnityEngine;
using CS.Net;


/// <summary>
/// 功能开关协议
/// </summary>
public class NetReveiveTacticsOnOff
{

    public NetReveiveTacticsOnOff(NetPacket packet)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(packet);

        int playerId = bs.ReadInt();
        int TacticsSound = bs.ReadInt();

        FightTacticManager.mTacticsSoundServerPrefs = TacticsSound;

	
	}
}
