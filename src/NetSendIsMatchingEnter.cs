using CS.Net;
using UnityEngine;

/// <summary>
/// Answers whether the player enters the matched room, one byte, opcode 6139.
/// </summary>
public class NetSendIsMatchingEnter
{
	public NetSendIsMatchingEnter(byte enter)
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(6139);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.WriteByte(enter);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
