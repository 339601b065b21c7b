/*
 * Sends opcode 7685. The constructor takes the message first, but the wire order is sender ID,
 * target vPlayerId, then vMessage.
 */
using CS.Net;
using UnityEngine;

public class NetSendPerChat
{
	public NetSendPerChat(string vMessage, int vPlayerId)
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(7685);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.WriteInt(vPlayerId);
		netBitStream.WriteString(vMessage);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
