/*
 * Sends message 14011 as four ints: a leading 0, the player id, the ES server id and the given
 * match id.
 */
using CS.Net;
using UnityEngine;

public class NetSendESWithdraw
{
	public NetSendESWithdraw(int matchId)
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(14011);
		netBitStream.WriteInt(0);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.WriteInt(GameProData.Inst().DataManagerES.serverId);
		netBitStream.WriteInt(matchId);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
