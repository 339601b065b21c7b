/*
 * Sends opcode 7547 with the local player's ID and vGameMode written through WriteFixLengthString
 * with length 8.
 */
using CS.Net;
using UnityEngine;

public class NetSendTaskDeadCount
{
	public NetSendTaskDeadCount(string vGameMode)
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(7547);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.WriteFixLengthString(vGameMode, 8);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
