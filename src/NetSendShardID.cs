/*
 * Sends opcode 7585 with the local player's ID followed by the ShardID string written with
 * WriteString.
 */
using CS.Net;
using UnityEngine;

public class NetSendShardID
{
	public NetSendShardID(string ShardID)
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(7585);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.WriteString(ShardID);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
