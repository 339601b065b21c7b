/*
 * Sends message 3453 carrying only the local player's id, encoded before the send.
 */
using CS.Net;
using UnityEngine;

public class NetSendGVGStartMatch
{
	public NetSendGVGStartMatch()
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(3453);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
