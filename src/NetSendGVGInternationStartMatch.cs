/*
 * Sends message 3457 with the local player's id as the whole body.
 */
using CS.Net;
using UnityEngine;

public class NetSendGVGInternationStartMatch
{
	public NetSendGVGInternationStartMatch()
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(3457);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
