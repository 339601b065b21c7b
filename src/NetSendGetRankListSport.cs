using CS.Net;
using UnityEngine;

/// <summary>
/// Sports rank list for a score type, opcode 11005.
/// </summary>
public class NetSendGetRankListSport
{
	public NetSendGetRankListSport(E_RANKSCORETYPE scoreType)
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(11005);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.WriteInt((int)scoreType);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
