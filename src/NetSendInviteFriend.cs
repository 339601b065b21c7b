/*
 * Writes the sender's player id, then the invited id, as ints; the header is encoded only once the
 * body is written, then the stream is sent.
 */
using CS.Net;
using UnityEngine;

/// <summary>
/// Invites friendId into the room, opcode 6121.
/// </summary>
public class NetSendInviteFriend
{
	public NetSendInviteFriend(int friendId)
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(6121);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.WriteInt(friendId);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
