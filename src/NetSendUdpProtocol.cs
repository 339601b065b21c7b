/*
 * Sends opcode 7055 listing the Id of each MsgUdpProtocolData as a ushort count followed by that
 * many ints.
 */
using System;
using System.Collections.Generic;
using CS.Net;
using UnityEngine;

public class NetSendUdpProtocol
{
	public NetSendUdpProtocol(List<MsgUdpProtocolData> list)
	{
		// A null or empty list returns early, so no message is sent at all.
		if (list == null || list.Count == 0)
		{
			return;
		}
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(7055);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		// The count is cast to ushort, so it wraps above 65535. For example, 65536 is written as
		// 0.
		netBitStream.WriteUShort((ushort)list.Count);
		for (int i = 0; i < list.Count; i++)
		{
			netBitStream.WriteInt(list[i].Id);
		}
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
