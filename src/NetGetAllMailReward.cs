/*
 * Sends message 7329 whose only body field is the local player's id, encoding the header before
 * sending.
 */
using CS.Net;
using UnityEngine;

public class NetGetAllMailReward
{
	public NetGetAllMailReward()
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(7329);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
