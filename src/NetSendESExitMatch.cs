/*
 * Sends message 14025 as four ints: a leading 0, the player id, the ES server id from
 * DataManagerES, and the match id.
 */
using CS.Net;
using UnityEngine;

public class NetSendESExitMatch
{
	public NetSendESExitMatch(int matchId)
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(14025);
		netBitStream.WriteInt(0);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.WriteInt(GameProData.Inst().DataManagerES.serverId);
		netBitStream.WriteInt(matchId);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
