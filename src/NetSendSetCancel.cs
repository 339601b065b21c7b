using CS.Net;
using UnityEngine;

/// <summary>
/// Cancels the ready state in the room, opcode 6117.
/// </summary>
public class NetSendSetCancel
{
	public NetSendSetCancel()
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(6117);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
