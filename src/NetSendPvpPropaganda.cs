/*
 * Sends opcode 7717 with the player ID, id, type, then value. Type is written before the string,
 * even though it is the last parameter.
 */
using CS.Net;
using UnityEngine;

public class NetSendPvpPropaganda
{
	public NetSendPvpPropaganda(int id, string value, int type)
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(7717);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.WriteInt(id);
		netBitStream.WriteInt(type);
		netBitStream.WriteString(value);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
