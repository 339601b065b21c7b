using CS.Net;
using UnityEngine;

/// <summary>
/// Starts the raid level with the maximum drone fight value, opcode 16131.
/// </summary>
public class NetSendRaidStartFight
{
	public NetSendRaidStartFight(int raidId, int maxUavFight)
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(16131);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.WriteInt(raidId);
		netBitStream.WriteInt(maxUavFight);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
