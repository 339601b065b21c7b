/*
 * Sends opcode 4201 with the local player id, vFriendId and the message as a variable-length
 * string.
 */
using CS.Net;
using UnityEngine;

public class NetSendFriendChat 
{
	public NetSendFriendChat(int vFriendId, string vMsg)
	{
        Debug.Log("》》》》》》》》》》》》玩家发送聊天信息");
		NetBitStream pkg = new NetBitStream();
		pkg.BeginWrite(4201);	
		pkg.WriteInt(GameProData.Inst().player.me.playerID);	
		pkg.WriteInt(vFriendId);
        pkg.WriteString(vMsg);
		pkg.EncodeHeader();
		PhotonTool.clinet.Send(pkg);

	}
}
