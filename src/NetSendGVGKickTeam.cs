/*
 * Sends message 3447 with the local player's id first, then the id of the player passed in.
 */
using CS.Net;
using UnityEngine;

public class NetSendGVGKickTeam
{
	public NetSendGVGKickTeam(int playerid)
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(3447);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.WriteInt(playerid);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
