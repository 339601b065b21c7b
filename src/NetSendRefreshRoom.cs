using CS.Net;
using UnityEngine;

/// <summary>
/// Asks for the room list of the current channel, opcode 6127.
/// </summary>
public class NetSendRefreshRoom
{
	public NetSendRefreshRoom()
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(6127);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
