/*
 * Sends opcode 4203 with the local player id and vFriendChatId, the chat entry to remove, after a
 * log marker.
 */
using CS.Net;
using UnityEngine;

public class NetSendDeletedFriendChat 
{
	public NetSendDeletedFriendChat(int vFriendChatId)
	{
        Debug.Log("》》》》》》》》》》》》删除玩家聊天信息");
		NetBitStream pkg = new NetBitStream();
		pkg.BeginWrite(4203);	
		pkg.WriteInt(GameProData.Inst().player.me.playerID);	
		pkg.WriteInt(vFriendChatId);		
		pkg.EncodeHeader();
		PhotonTool.clinet.Send(pkg);	
    }
}
