/*
 * Sends opcode 7133 with the local player's ID, then uavId, then index, written as three ints.
 */
using CS.Net;
using UnityEngine;

public class NetSendUavSpeicalRefresh
{
	public NetSendUavSpeicalRefresh(int uavId, int index)
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(7133);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.WriteInt(uavId);
		netBitStream.WriteInt(index);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
