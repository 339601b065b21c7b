/*
 * Sends message 3449 with the local player's id followed by the given state as an int.
 */
using CS.Net;
using UnityEngine;

public class NetSendGVGReadyTeam
{
	public NetSendGVGReadyTeam(int state)
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(3449);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.WriteInt(state);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
