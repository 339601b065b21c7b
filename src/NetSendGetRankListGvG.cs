/*
 * Constructing it sends the request: it writes opcode 3495, then the local player's id, then
 * encodes the header and sends the stream.
 */
using CS.Net;
using UnityEngine;

/// <summary>
/// Team-battle rank list, opcode 3495.
/// </summary>
public class NetSendGetRankListGvG
{
	public NetSendGetRankListGvG()
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(3495);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
