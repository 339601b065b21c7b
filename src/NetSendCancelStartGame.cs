/*
 * Constructing it sends the request: it writes opcode 6129, then the local player's id, then
 * encodes the header and sends the stream.
 */
using CS.Net;
using UnityEngine;

/// <summary>
/// Cancels the game start, opcode 6129.
/// </summary>
public class NetSendCancelStartGame
{
	public NetSendCancelStartGame()
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(6129);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
