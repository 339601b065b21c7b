/*
 * Sends opcode 7357 with the local player id and vPlayerId, logging after the send.
 */
using CS.Net;
using UnityEngine;

public class NetSendDeletedFriend
{
	public NetSendDeletedFriend(int vPlayerId)
	{
		NetBitStream pkg = new NetBitStream();
        pkg.BeginWrite(7357);	
		pkg.WriteInt(GameProData.Inst().player.me.playerID);	
		pkg.WriteInt(vPlayerId);
		pkg.EncodeHeader();
		PhotonTool.clinet.Send(pkg);
        Debug.Log("玩家删除好友");
	}
}
