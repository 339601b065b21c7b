/*
 * Sends message 7319 with the local player's id followed by the given mail id.
 */
using CS.Net;
using UnityEngine;

public class NetSendMailRead
{
	public NetSendMailRead(int mailId)
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(7319);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.WriteInt(mailId);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
