using CS.Net;
using UnityEngine;

/// <summary>
/// Asks for the levels of raidId, opcode 16003.
/// </summary>
public class NetSendRaidLevel
{
	public NetSendRaidLevel(int raidId)
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(16003);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.WriteInt(raidId);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
