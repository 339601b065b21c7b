/*
 * Sends opcode 16205 with the local player's ID, raidId, mopupcount and rewardcount, written as
 * four ints in parameter order.
 */
using CS.Net;
using UnityEngine;

public class NetSendPveSigleTc
{
	public NetSendPveSigleTc(int raidId, int mopupcount, int rewardcount)
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(16205);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.WriteInt(raidId);
		netBitStream.WriteInt(mopupcount);
		netBitStream.WriteInt(rewardcount);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
