/*
 * Sends opcode 7477 with the player ID, getId, then value. This reverses the parameter order.
 */
using CS.Net;
using UnityEngine;

public class NetSendToGetParadrop
{
	public NetSendToGetParadrop(int value, int getId)
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(7477);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.WriteInt(getId);
		netBitStream.WriteInt(value);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
