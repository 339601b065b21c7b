/*
 * Sends message 3459 with the local player's id followed by the given state as an int.
 */
using CS.Net;
using UnityEngine;

public class NetSendGVGSetInternation
{
	public NetSendGVGSetInternation(int state)
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(3459);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.WriteInt(state);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
