/*
 * Sends message 3491 carrying only the local player's id, encoded before the send.
 */
using CS.Net;
using UnityEngine;

public class NetSendGVGTeamList
{
	public NetSendGVGTeamList()
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(3491);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
