using CS.Net;
using UnityEngine;

/// <summary>
/// Moves the player to troops 1 or 2, one byte, opcode 6135.
/// </summary>
public class NetSendChangeTroops
{
	public NetSendChangeTroops(byte troops)
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(6135);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.WriteByte(troops);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
