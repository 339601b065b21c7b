/*
 * Sends opcode 16221 with the player ID, a single zero byte, then vMessage via WriteString.
 */
using CS.Net;
using UnityEngine;

internal class NetSendRaidChat
{
	public NetSendRaidChat(string vMessage)
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(16221);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.WriteByte(0);
		netBitStream.WriteString(vMessage);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
