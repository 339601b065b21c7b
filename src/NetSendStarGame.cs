using CS.Net;
using UnityEngine;

/// <summary>
/// Starts the room game, opcode 6119.
/// </summary>
public class NetSendStarGame
{
	public NetSendStarGame()
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(6119);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
