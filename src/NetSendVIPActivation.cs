/*
 * Sends opcode 7039 with the local player's ID followed by id, built and sent in the constructor.
 */
using CS.Net;
using UnityEngine;

public class NetSendVIPActivation
{
	public NetSendVIPActivation(int id)
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(7039);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.WriteInt(id);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
