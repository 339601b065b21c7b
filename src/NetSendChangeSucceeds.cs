using CS.Net;
using UnityEngine;

/// <summary>
/// Sets the win count of the room, opcode 6163.
/// </summary>
public class NetSendChangeSucceeds
{
	public NetSendChangeSucceeds(int succeedsCount)
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(6163);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.WriteInt(succeedsCount);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
