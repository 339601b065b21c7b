/*
 * Sends opcode 7145 with the local player's ID, uavId, index and VideoID, written as four ints in
 * parameter order.
 */
using CS.Net;
using UnityEngine;

public class NetSendUavSpeicalRefreshByVideo
{
	public NetSendUavSpeicalRefreshByVideo(int uavId, int index, int VideoID)
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(7145);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.WriteInt(uavId);
		netBitStream.WriteInt(index);
		netBitStream.WriteInt(VideoID);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
