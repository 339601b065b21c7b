/*
 * Sends opcode 16125 holding only chapterId. Unlike most senders here, it writes no player ID.
 */
using CS.Net;
using UnityEngine;

public class NetSendRaidLeaveTeam
{
	public NetSendRaidLeaveTeam(int chapterId)
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(16125);
		netBitStream.WriteInt(chapterId);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
