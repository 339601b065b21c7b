/*
 * Sends opcode 16207 with the local player's ID, then raidId, then num, all as ints, from the
 * constructor.
 */
using CS.Net;
using UnityEngine;

public class NetSendPveFreeMopUp
{
	public NetSendPveFreeMopUp(int raidId, int num)
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(16207);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.WriteInt(raidId);
		netBitStream.WriteInt(num);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
