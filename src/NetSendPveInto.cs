/*
 * Sends opcode 7605 with the local player's ID followed by PveId, built and sent in the
 * constructor.
 */
using CS.Net;
using UnityEngine;

public class NetSendPveInto
{
	public NetSendPveInto(int PveId)
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(7605);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.WriteInt(PveId);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
