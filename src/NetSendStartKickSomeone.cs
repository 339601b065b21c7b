/*
 * Sends opcode 10101 with the player ID, kickPlayerId and eight single-byte entries from vErrorId.
 */
using System.Collections.Generic;
using CS.Net;
using UnityEngine;

public class NetSendStartKickSomeone
{
	public NetSendStartKickSomeone(int kickPlayerId, List<int> vErrorId)
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(10101);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.WriteInt(kickPlayerId);
		// Exactly eight entries are narrowed to one byte each, so 300 becomes 44. A list shorter
		// than eight throws.
		for (int i = 0; i < 8; i++)
		{
			netBitStream.WriteByte((byte)vErrorId[i]);
		}
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
