/*
 * Sends message 14055 with the same four-int layout as the other match requests: 0, player id, ES
 * server id, match id.
 */
using CS.Net;
using UnityEngine;

public class NetSendESWeedOutExitMatch
{
	public NetSendESWeedOutExitMatch(int matchId)
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(14055);
		netBitStream.WriteInt(0);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.WriteInt(GameProData.Inst().DataManagerES.serverId);
		netBitStream.WriteInt(matchId);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
