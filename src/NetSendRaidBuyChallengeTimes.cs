/*
 * Sends opcode 16211 with the local player's ID followed by raidid, built and sent in the
 * constructor.
 */
using CS.Net;
using UnityEngine;

internal class NetSendRaidBuyChallengeTimes
{
	public NetSendRaidBuyChallengeTimes(int raidid)
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(16211);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.WriteInt(raidid);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
