/*
 * Sends message 3487 carrying only the local player's id, encoded before the send.
 */
using CS.Net;
using UnityEngine;

public class NetSendGetGvGMemberInfo
{
	public NetSendGetGvGMemberInfo()
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(3487);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
