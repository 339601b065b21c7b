/*
 * Sends opcode 7067 with the local player's ID, then clears a shared red-icon flag.
 */
using CS.Net;
using UnityEngine;

public class NetSendNewVideo
{
	public NetSendNewVideo()
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(7067);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
		// The flag is cleared as soon as Send returns, without waiting for any reply.
		GameProData.Inst().isShowRedIconByVideo = false;
	}
}
