/*
 * Sends message 3451 with the local player's id first and the given player id second.
 */
using CS.Net;
using UnityEngine;

public class NetSendGVGInvitePlayer
{
	public NetSendGVGInvitePlayer(int playerid)
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(3451);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.WriteInt(playerid);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
