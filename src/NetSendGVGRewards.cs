/*
 * Sends message 3493 carrying only the local player's id, encoded before the send.
 */
using CS.Net;
using UnityEngine;

public class NetSendGVGRewards
{
	public NetSendGVGRewards()
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(3493);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
