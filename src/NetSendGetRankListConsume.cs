using CS.Net;
using UnityEngine;

/// <summary>
/// Consume rank list for a score type, opcode 11015.
/// </summary>
public class NetSendGetRankListConsume
{
	public NetSendGetRankListConsume(E_RANKSCORETYPE scoreType)
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(11015);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.WriteInt((int)scoreType);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
