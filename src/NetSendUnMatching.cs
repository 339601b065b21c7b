/*
 * Constructing it sends the request: it writes opcode 6223, then the local player's id, then
 * encodes the header and sends the stream.
 */
using CS.Net;
using UnityEngine;

/// <summary>
/// Cancels matchmaking, opcode 6223.
/// </summary>
public class NetSendUnMatching
{
	public NetSendUnMatching()
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(6223);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
