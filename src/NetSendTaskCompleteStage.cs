/*
 * Sends opcode 7549 with the local player's ID, then fightMode, then stageId, written as three
 * ints in parameter order.
 */
using CS.Net;
using UnityEngine;

public class NetSendTaskCompleteStage
{
	public NetSendTaskCompleteStage(int fightMode, int stageId)
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(7549);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.WriteInt(fightMode);
		netBitStream.WriteInt(stageId);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
