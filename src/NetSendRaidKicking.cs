/*
 * Sends opcode 16135 with the local player's ID followed by the playerid being removed from the
 * team.
 */
using CS.Net;
using UnityEngine;

public class NetSendRaidKicking
{
	public NetSendRaidKicking(int playerid)
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(16135);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.WriteInt(playerid);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
