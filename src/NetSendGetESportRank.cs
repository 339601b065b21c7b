/*
 * Sends message 14039 with a leading 0, the local player's id, the ES server id and the match id,
 * then the given player id.
 */
using CS.Net;
using UnityEngine;

public class NetSendGetESportRank
{
	public NetSendGetESportRank(int matchId, int playerId)
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(14039);
		netBitStream.WriteInt(0);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.WriteInt(GameProData.Inst().DataManagerES.serverId);
		netBitStream.WriteInt(matchId);
		netBitStream.WriteInt(playerId);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
