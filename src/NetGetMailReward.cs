/*
 * Sends message 7325 with the local player's id first, then the given mail id.
 */
using CS.Net;
using UnityEngine;

public class NetGetMailReward
{
	public NetGetMailReward(int mailId)
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(7325);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.WriteInt(mailId);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
