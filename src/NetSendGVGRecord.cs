/*
 * Sends message 3489 carrying only the local player's id, encoded before the send.
 */
using CS.Net;
using UnityEngine;

public class NetSendGVGRecord
{
	public NetSendGVGRecord()
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(3489);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
