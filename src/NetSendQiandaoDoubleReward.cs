/*
 * Sends opcode 7467 with only the local player's ID, built and sent in the constructor.
 */
using CS.Net;
using UnityEngine;

public class NetSendQiandaoDoubleReward
{
	public NetSendQiandaoDoubleReward()
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(7467);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
