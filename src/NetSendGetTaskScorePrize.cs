/*
 * Sends opcode 7509 with the local player id, vTaskId and prizeId as ints.
 */
using CS.Net;
using UnityEngine;

public class NetSendGetTaskScorePrize
{
	public NetSendGetTaskScorePrize(int vTaskId, int prizeId)
	{
		NetBitStream pkg = new NetBitStream();
		pkg.BeginWrite(7509);	
		pkg.WriteInt(GameProData.Inst().player.me.playerID);
		pkg.WriteInt(vTaskId);
        pkg.WriteInt(prizeId);
        pkg.EncodeHeader();
        PhotonTool.clinet.Send(pkg);
	}
}
