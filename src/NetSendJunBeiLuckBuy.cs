/*
 * Sends message 7897 with the local player's id followed by the given type as an int.
 */
using CS.Net;
using UnityEngine;

public class NetSendJunBeiLuckBuy
{
	public NetSendJunBeiLuckBuy(int type)
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(7897);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.WriteInt(type);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
