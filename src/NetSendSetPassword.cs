/*
 * Constructing it sends opcode 6109 with the local player's id and then the password string, in
 * that order, before the header is encoded and sent.
 */
using CS.Net;
using UnityEngine;

/// <summary>
/// Sets the room password, opcode 6109.
/// </summary>
public class NetSendSetPassword
{
	public NetSendSetPassword(string password)
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(6109);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.WriteString(password);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
