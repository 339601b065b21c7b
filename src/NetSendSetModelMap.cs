using CS.Net;
using UnityEngine;

/// <summary>
/// Changes the room mode and map, both as ushort, opcode 6131.
/// </summary>
public class NetSendSetModelMap
{
	public NetSendSetModelMap(ushort modeId, ushort mapId)
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(6131);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.WriteUShort(modeId);
		netBitStream.WriteUShort(mapId);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
