using CS.Net;
using UnityEngine;

/// <summary>
/// Sets the room balance flag, one byte, opcode 6133.
/// </summary>
public class NetSendSetBalance
{
	public NetSendSetBalance(byte balance)
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(6133);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.WriteByte(balance);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
