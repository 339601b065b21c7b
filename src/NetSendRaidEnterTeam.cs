/*
 * Sends opcode 16123 to join team TeamId, together with the player's current maximum UAV fight
 * value.
 */
using System.Collections.Generic;
using CS.Net;
using UnityEngine;

public class NetSendRaidEnterTeam
{
	public NetSendRaidEnterTeam(int TeamId)
	{
		// That value is derived from the equipment check before the stream is built, so it
		// reflects the loadout at the moment of sending.
		Dictionary<int, int[]> dictionary = GameProData.Inst().equipList.CheckWeaponCanEnterFight(0, false);
		int currentMaxUavFight = UavTool.GetCurrentMaxUavFight(dictionary);
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(16123);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.WriteInt(TeamId);
		netBitStream.WriteInt(currentMaxUavFight);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
