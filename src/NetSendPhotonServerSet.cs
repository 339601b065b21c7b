/*
 * Sends message 15001 with the local player's id followed by the given channel id.
 */
using CS.Net;
using UnityEngine;

public class NetSendPhotonServerSet
{
	public NetSendPhotonServerSet(int channelId)
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(15001);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.WriteInt(channelId);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
