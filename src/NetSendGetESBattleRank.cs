/*
 * Sends message 14053 as four ints: a leading 0, the local player's id, the ES server id and the
 * match id.
 */
using CS.Net;
using UnityEngine;

public class NetSendGetESBattleRank
{
	public NetSendGetESBattleRank(int matchId)
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(14053);
		netBitStream.WriteInt(0);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.WriteInt(GameProData.Inst().DataManagerES.serverId);
		netBitStream.WriteInt(matchId);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
