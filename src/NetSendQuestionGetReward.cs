/*
 * Sends opcode 7051 with only the local player's ID, built and sent in the constructor.
 */
using CS.Net;
using UnityEngine;

public class NetSendQuestionGetReward
{
	public NetSendQuestionGetReward()
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(7051);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
