/*
 * Sends opcode 7237 with the local player's ID, then serverId, index and skillId, written as four
 * ints in parameter order.
 */
using CS.Net;
using UnityEngine;

public class NetSendUavSkillSetting
{
	public NetSendUavSkillSetting(int serverId, int index, int skillId)
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(7237);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.WriteInt(serverId);
		netBitStream.WriteInt(index);
		netBitStream.WriteInt(skillId);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
