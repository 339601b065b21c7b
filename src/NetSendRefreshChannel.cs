using CS.Net;
using UnityEngine;

/// <summary>
/// Asks for the channel list, opcode 6125.
/// </summary>
public class NetSendRefreshChannel
{
	public NetSendRefreshChannel()
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(6125);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
