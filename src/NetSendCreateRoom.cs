using CS.Net;
using UnityEngine;

/// <summary>
/// Creates a room: map, mode, player count, password and the maximum drone fight value, opcode 6101.
/// </summary>
public class NetSendCreateRoom
{
	public NetSendCreateRoom(int mapId, int modeId, int maxPlayers, string password, int maxUavFight)
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(6101);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.WriteInt(mapId);
		netBitStream.WriteInt(modeId);
		netBitStream.WriteInt(maxPlayers);
		netBitStream.WriteString(password);
		netBitStream.WriteInt(maxUavFight);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
