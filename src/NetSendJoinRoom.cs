using CS.Net;
using UnityEngine;

/// <summary>
/// Joins room roomId with its password and the maximum drone fight value, opcode 6103.
/// </summary>
public class NetSendJoinRoom
{
	public NetSendJoinRoom(int roomId, string password, int maxUavFight)
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(6103);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.WriteInt(roomId);
		netBitStream.WriteString(password);
		netBitStream.WriteInt(maxUavFight);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
