/*
 * Sends opcode 7565 with the local player's ID followed by shareId, built and sent in the
 * constructor.
 */
using CS.Net;
using UnityEngine;

public class NetSendShareMission
{
	public NetSendShareMission(int shareId)
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(7565);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.WriteInt(shareId);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
