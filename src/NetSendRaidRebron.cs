using CS.Net;
using UnityEngine;

/// <summary>
/// Raid revive of the player stored in raidOwnerIdToReborn, opcode 7233.
/// </summary>
public class NetSendRaidRebron
{
	public NetSendRaidRebron()
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(7233);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.WriteInt(GameProData.Inst().raidDataManager.raidOwnerIdToReborn);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
