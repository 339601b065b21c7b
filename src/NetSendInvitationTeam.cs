/*
 * Sends opcode 16127 carrying the local player's ID, then the invited playerId, then content. The
 * text is written with WriteString after both ints.
 */
using CS.Net;
using UnityEngine;

public class NetSendInvitationTeam
{
	public NetSendInvitationTeam(int playerId, string content)
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(16127);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.WriteInt(playerId);
		netBitStream.WriteString(content);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
