/*
 * Sends message 7891 with the player id, the type as an int, and the count as a ushort, so the
 * count is limited to 0 through 65535.
 */
using CS.Net;
using UnityEngine;

public class NetSendLuckJunbeiMaterial
{
	public NetSendLuckJunbeiMaterial(int type, ushort vCount)
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(7891);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.WriteInt(type);
		netBitStream.WriteUShort(vCount);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
