/*
 * Sends message 3483 with the player id, a 0 byte, then the chat content as a variable-length
 * string.
 */
using CS.Net;
using UnityEngine;

public class NetSendGVGChat
{
	public NetSendGVGChat(string content)
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(3483);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.WriteByte(0);
		netBitStream.WriteString(content);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
