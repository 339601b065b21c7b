/*
 * Sends message 3455 carrying only the local player's id, encoded before the send.
 */
using CS.Net;
using UnityEngine;

public class NetSendGVGNoMatch
{
	public NetSendGVGNoMatch()
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(3455);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
