/*
 * Sends opcode 7497 with only the local player's ID, building and sending it inside the
 * constructor.
 */
using CS.Net;
using UnityEngine;

public class NetSendOpenPacket
{
	public NetSendOpenPacket()
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(7497);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
