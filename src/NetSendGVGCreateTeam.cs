/*
 * Sends message 3441 with just the local player's id, encoding the header before the send.
 */
using CS.Net;
using UnityEngine;

public class NetSendGVGCreateTeam
{
	public NetSendGVGCreateTeam()
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(3441);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
