/*
 * Sends opcode 7511 with the local player's ID followed by vTaskId, built and sent in the
 * constructor.
 */
using CS.Net;
using UnityEngine;

public class NetSendRefreshMission
{
	public NetSendRefreshMission(int vTaskId)
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(7511);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.WriteInt(vTaskId);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
