using CS.Net;
using UnityEngine;

/// <summary>
/// Grid rank list for a score type, opcode 11007.
/// </summary>
public class NetSendGetRankListGrid
{
	public NetSendGetRankListGrid(E_RANKSCORETYPE scoreType)
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(11007);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.WriteInt((int)scoreType);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
