/*
 * Sends message 3445 carrying only the local player's id, encoded before the send.
 */
using CS.Net;
using UnityEngine;

public class NetSendGVGLeaveTeam
{
	public NetSendGVGLeaveTeam()
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(3445);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
