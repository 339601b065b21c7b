using CS.Net;
using UnityEngine;

/// <summary>
/// Kicks userId out of the room, opcode 6107.
/// </summary>
public class NetSendKickOutUser
{
	public NetSendKickOutUser(int userId)
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(6107);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.WriteInt(userId);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
