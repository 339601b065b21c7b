/*
 * Sends opcode 7235 with the local player's ID followed by serverId, built and sent in the
 * constructor.
 */
using CS.Net;
using UnityEngine;

public class NetSendUavSkillUnlock
{
	public NetSendUavSkillUnlock(int serverId)
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(7235);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.WriteInt(serverId);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
