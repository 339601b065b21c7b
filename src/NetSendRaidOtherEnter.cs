using CS.Net;
using UnityEngine;

/// <summary>
/// Lets others enter the raid team (1) or not (0), opcode 16139.
/// </summary>
public class NetSendRaidOtherEnter
{
	public NetSendRaidOtherEnter(int state)
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(16139);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.WriteInt(state);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
