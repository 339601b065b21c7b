/*
 * Sends message 3461 with the local player's id as its only body field.
 */
using CS.Net;
using UnityEngine;

public class NetSendGetGvGInternationListInfo
{
	public NetSendGetGvGInternationListInfo()
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(3461);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
