/*
 * Sends opcode 7683 with the local player's ID followed by vMessage written with WriteString.
 */
using CS.Net;
using UnityEngine;

public class NetSendTeamChat
{
	public NetSendTeamChat(string vMessage)
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(7683);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.WriteString(vMessage);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
