/*
 * Sends opcode 7447 with only the local player's ID, built and sent in the constructor.
 */
using CS.Net;
using UnityEngine;

public class NetSendSlotMachine
{
	public NetSendSlotMachine()
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(7447);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
