using CS.Net;
using UnityEngine;

/// <summary>
/// Sets the room team value, one byte, opcode 6227.
/// </summary>
public class NetSendSetTeamByRoom
{
	public NetSendSetTeamByRoom(byte team)
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(6227);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.WriteByte(team);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
