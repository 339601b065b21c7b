/*
 * Sends message 17101 with the local player's id as its only body field.
 */
using AppStart;
using CS.Net;
using UnityEngine;

public class NetSendGVGInternationNoMatch
{
	public NetSendGVGInternationNoMatch()
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(17101);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
