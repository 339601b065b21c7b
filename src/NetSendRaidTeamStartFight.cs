using CS.Net;
using UnityEngine;

/// <summary>
/// Team start of the raid level, opcode 16129.
/// </summary>
public class NetSendRaidTeamStartFight
{
	public NetSendRaidTeamStartFight(int raidId)
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(16129);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.WriteInt(raidId);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
