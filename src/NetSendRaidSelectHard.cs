using CS.Net;
using UnityEngine;

/// <summary>
/// Selects the raid difficulty node raidId, opcode 16137.
/// </summary>
public class NetSendRaidSelectHard
{
	public NetSendRaidSelectHard(int raidId)
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(16137);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.WriteInt(raidId);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
