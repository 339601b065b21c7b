/*
 * Sends opcode 7551 with the local player's ID and modelName written through WriteFixLengthString
 * with length 8.
 */
using CS.Net;
using UnityEngine;

public class NetSendTaskWinInMode
{
	public NetSendTaskWinInMode(string modelName)
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(7551);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.WriteFixLengthString(modelName, 8);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
