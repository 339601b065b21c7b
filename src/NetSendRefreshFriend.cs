/*
 * Sends message 4123 carrying only the local player's id, encoded before the send.
 */
using CS.Net;
using UnityEngine;

public class NetSendRefreshFriend
{
	public NetSendRefreshFriend()
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(4123);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
