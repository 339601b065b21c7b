/*
 * Constructing it sends opcode 16201 carrying the local player's id and then count as ints, in
 * that order, followed by the encoded header.
 */
using CS.Net;
using UnityEngine;

/// <summary>
/// Opens count raid airdrops, opcode 16201.
/// </summary>
public class NetSendTCOpen
{
	public NetSendTCOpen(int count)
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(16201);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.WriteInt(count);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
