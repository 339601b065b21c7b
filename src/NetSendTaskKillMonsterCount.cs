/*
 * Sends opcode 7543 with the player ID, gameMode at fixed length 8, WeaponId, then MonsterId. The
 * mode string goes first, although it is the last parameter.
 */
using CS.Net;
using UnityEngine;

public class NetSendTaskKillMonsterCount
{
	public NetSendTaskKillMonsterCount(int WeaponId, int MonsterId, string gameMode)
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(7543);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.WriteFixLengthString(gameMode, 8);
		netBitStream.WriteInt(WeaponId);
		netBitStream.WriteInt(MonsterId);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
