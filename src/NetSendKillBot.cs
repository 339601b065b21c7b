/*
 * Sends opcode 7495 with only the local player's ID. It first logs the class name through
 * Debug.LogError.
 */
using CS.Net;
using UnityEngine;

public class NetSendKillBot
{
	public NetSendKillBot()
	{
		Debug.LogError("NetSendKillBot");
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(7495);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
