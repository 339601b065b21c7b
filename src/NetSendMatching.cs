using CS.Net;
using UnityEngine;

/// <summary>
/// Starts matchmaking for one mode and map with the maximum drone fight value, opcode 6221.
/// </summary>
public class NetSendMatching
{
	public NetSendMatching(ushort modeId, ushort mapId, byte isJustStart, int maxUavFight)
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(6221);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.WriteUShort(modeId);
		netBitStream.WriteUShort(mapId);
		netBitStream.WriteByte(isJustStart);
		netBitStream.WriteInt(maxUavFight);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
