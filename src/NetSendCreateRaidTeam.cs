/*
 * Sends opcode 16121 carrying the local player's ID, raidid and maxUavFight, written in that
 * order. The same value is also logged.
 */
using CS.Net;
using UnityEngine;

public class NetSendCreateRaidTeam
{
	public NetSendCreateRaidTeam(int raidid, int maxUavFight)
	{
		Debug.Log("NetSendCreateRaidTeam >>" + maxUavFight);
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(16121);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.WriteInt(raidid);
		netBitStream.WriteInt(maxUavFight);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
