/*
 * Sends opcode 16133 carrying only the local player's ID; construction builds, encodes and sends
 * it at once.
 */
using CS.Net;
using UnityEngine;

public class NetSendCancelFight
{
	public NetSendCancelFight()
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(16133);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
