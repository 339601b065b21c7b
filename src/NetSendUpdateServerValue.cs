/*
 * Sends opcode 7641 with the local player's ID, then sortIndex, then value, written as three ints.
 */
using CS.Net;
using UnityEngine;

public class NetSendUpdateServerValue
{
	public NetSendUpdateServerValue(int sortIndex, int value)
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(7641);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.WriteInt(sortIndex);
		netBitStream.WriteInt(value);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
