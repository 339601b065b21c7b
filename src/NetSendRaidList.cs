using CS.Net;
using UnityEngine;

/// <summary>
/// Asks for the raid chapter list, opcode 16001.
/// </summary>
public class NetSendRaidList
{
	public NetSendRaidList()
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(16001);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
