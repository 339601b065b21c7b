/*
 * Sends opcode 7135 with only the local player's ID, built and sent in the constructor.
 */
using CS.Net;
using UnityEngine;

public class NetSendUavSpeicalReplace
{
	public NetSendUavSpeicalReplace()
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(7135);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
