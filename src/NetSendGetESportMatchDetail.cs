/*
 * Sends message 14005 as a leading 0, then a 0 in the slot where other ES requests put the player
 * id, then the ES server id and the match id.
 */
using CS.Net;
using UnityEngine;

public class NetSendGetESportMatchDetail
{
	public NetSendGetESportMatchDetail(int matchId)
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(14005);
		netBitStream.WriteInt(0);
		netBitStream.WriteInt(0);
		netBitStream.WriteInt(GameProData.Inst().DataManagerES.serverId);
		netBitStream.WriteInt(matchId);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
