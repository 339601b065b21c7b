/*
 * Sends message 4103 with the player id and the target friend id. It then writes two fixed-length
 * string fields, 32 and 64 wide, from string.Empty.
 */
using AppStart;
using CS.Net;
using UnityEngine;

public class NetSendAddFriendId
{
	public NetSendAddFriendId(int addfriendid)
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(4103);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.WriteInt(addfriendid);
		netBitStream.WriteFixLengthString(string.Empty, 32);
		netBitStream.WriteFixLengthString(string.Empty, 64);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
