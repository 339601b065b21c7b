using CS.Net;
using UnityEngine;

/// <summary>
/// Daily rank list for a match type and score type, both as ints, opcode 11001.
/// </summary>
public class NetSendGetRankListDay
{
	public NetSendGetRankListDay(E_RANKMATCHTYPE matchType, E_RANKSCORETYPE scoreType)
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(11001);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.WriteInt((int)matchType);
		netBitStream.WriteInt((int)scoreType);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
