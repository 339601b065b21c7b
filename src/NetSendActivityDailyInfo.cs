/*
 * Sends message 7463 carrying only the local player's id, with the header encoded after the write.
 */
using CS.Net;
using UnityEngine;

public class NetSendActivityDailyInfo
{
	public NetSendActivityDailyInfo()
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(7463);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
