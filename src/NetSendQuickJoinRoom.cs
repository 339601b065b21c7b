using System.Collections.Generic;
using CS.Net;
using UnityEngine;

/// <summary>
/// Quick join in channelId; the wanted mode ids go as one comma-separated string, opcode 6137.
/// </summary>
public class NetSendQuickJoinRoom
{
	public NetSendQuickJoinRoom(int channelId, byte isReady, byte isFightting, List<string> searchList)
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(6137);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.WriteInt(channelId);
		netBitStream.WriteByte(isReady);
		netBitStream.WriteByte(isFightting);
		netBitStream.WriteString(string.Join(",", searchList.ToArray()));
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
