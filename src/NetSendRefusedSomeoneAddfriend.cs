/*
 * Logs a line, then sends opcode 7351 with the local player's ID followed by vPlayerId, the player
 * whose request is being answered.
 */
using CS.Net;
using UnityEngine;

public class NetSendRefusedSomeoneAddfriend
{
	public NetSendRefusedSomeoneAddfriend(int vPlayerId)
	{
		Debug.Log("》》》》》》》》》》》》 玩家拒绝某人的加好友请求");
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(7351);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.WriteInt(vPlayerId);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
