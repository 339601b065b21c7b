/*
 * Sends opcode 7681 with the local player's ID followed by the vMessage text written through
 * WriteString.
 */
using CS.Net;
using UnityEngine;

public class NetSendPublicChat
{
	public NetSendPublicChat(string vMessage)
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(7681);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.WriteString(vMessage);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
