/*
 * Sends message 3443 with the local player's id followed by the given team id.
 */
using CS.Net;
using UnityEngine;

public class NetSendGVGEnterTeam
{
	public NetSendGVGEnterTeam(int teamid)
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(3443);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.WriteInt(teamid);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
