/*
 * Sends message 3481 whose body is the local player's id alone.
 */
using CS.Net;
using UnityEngine;

public class NetSendGVGInfo
{
	public NetSendGVGInfo()
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(3481);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
