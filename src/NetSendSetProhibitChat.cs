/*
 * Sends opcode 7881 with the local player's ID followed by vPlayerId, built and sent in the
 * constructor.
 */
using CS.Net;
using UnityEngine;

public class NetSendSetProhibitChat
{
	public NetSendSetProhibitChat(int vPlayerId)
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(7881);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.WriteInt(vPlayerId);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
