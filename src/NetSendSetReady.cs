using CS.Net;
using UnityEngine;

/// <summary>
/// Marks the player ready in the room, opcode 6115.
/// </summary>
public class NetSendSetReady
{
	public NetSendSetReady()
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(6115);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
