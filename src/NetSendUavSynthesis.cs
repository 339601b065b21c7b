/*
 * Constructing it sends opcode 7131 with three ints in order: the local player's id, synthesisId,
 * then count. The header is encoded only after the last write.
 */
using CS.Net;
using UnityEngine;

/// <summary>
/// Synthesises count items of synthesisId, opcode 7131.
/// </summary>
public class NetSendUavSynthesis
{
	public NetSendUavSynthesis(int synthesisId, int count)
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(7131);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.WriteInt(synthesisId);
		netBitStream.WriteInt(count);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
