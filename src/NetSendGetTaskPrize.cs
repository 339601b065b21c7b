/*
 * Sends opcode 7505 with the local player id and vTaskId.
 */
using CS.Net;
using UnityEngine;

public class NetSendGetTaskPrize
{
	public NetSendGetTaskPrize(int vTaskId)
	{
		NetBitStream pkg = new NetBitStream();
		pkg.BeginWrite(7505);	
		pkg.WriteInt(GameProData.Inst().player.me.playerID);
		pkg.WriteInt(vTaskId);
		pkg.EncodeHeader();
        PhotonTool.clinet.Send(pkg);
	}
}
