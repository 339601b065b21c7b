using CS.Net;
using UnityEngine;

/// <summary>
/// Asks for the ready state of the raid team, opcode 16141.
/// </summary>
public class NetSendRaidPlayerReadyState
{
	public NetSendRaidPlayerReadyState()
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(16141);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
