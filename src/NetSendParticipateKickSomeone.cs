/*
 * Sends opcode 10103 with the local player's ID, the sendPlayerId being answered, and the vote.
 */
using CS.Net;
using UnityEngine;

public class NetSendParticipateKickSomeone
{
	public NetSendParticipateKickSomeone(int sendPlayerId, bool vIsAgree)
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(10103);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.WriteInt(sendPlayerId);
		// The bool goes out as an int: true becomes 1 and false becomes 0.
		netBitStream.WriteInt((!vIsAgree) ? 0 : 1);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
