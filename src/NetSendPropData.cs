/*
 * Sends opcode 7223 with the local player's ID, then vDataId, then vDataCount, as three ints.
 */
using CS.Net;
using UnityEngine;

public class NetSendPropData
{
	public NetSendPropData(int vDataId, int vDataCount)
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(7223);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.WriteInt(vDataId);
		netBitStream.WriteInt(vDataCount);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
