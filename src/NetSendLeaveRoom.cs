/*
 * The body holds only the sender's player id, with no room id; the header is encoded after it,
 * then the stream is sent.
 */
using CS.Net;
using UnityEngine;

/// <summary>
/// Leaves the current room, opcode 6105.
/// </summary>
public class NetSendLeaveRoom
{
	public NetSendLeaveRoom()
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(6105);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
