/*
 * Sends opcode 7609 with the local player's ID, then pveId, then the isPass int, in that order.
 */
using CS.Net;
using UnityEngine;

public class NetSendPveReward
{
	public NetSendPveReward(int pveId, int isPass)
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(7609);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.WriteInt(pveId);
		netBitStream.WriteInt(isPass);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
