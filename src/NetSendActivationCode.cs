/*
 * Sends message 7011 with the player id, a literal 0, and the given code as a 32-wide fixed-length
 * string.
 */
using CS.Net;
using UnityEngine;

public class NetSendActivationCode
{
	public NetSendActivationCode(string vGiftStr)
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(7011);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.WriteInt(0);
		netBitStream.WriteFixLengthString(vGiftStr, 32);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
