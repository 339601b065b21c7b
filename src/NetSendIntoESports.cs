/*
 * Sends message 14013 as three ints: a leading 0, the local player's id and the ES server id.
 */
using CS.Net;
using UnityEngine;

public class NetSendIntoESports
{
	public NetSendIntoESports()
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(14013);
		netBitStream.WriteInt(0);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.WriteInt(GameProData.Inst().DataManagerES.serverId);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
