/*
 * Sends a BeginWrite(1) message with only the player ID, the same payload NetSendLuckyguyFree and
 * NetSendLuckyguyDiamond build.
 */
using CS.Net;
using UnityEngine;

public class NetSendluckyguyTentimes
{
	public NetSendluckyguyTentimes()
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(1);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
