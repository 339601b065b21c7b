/*
 * Logs a line, then sends opcode 7341 with the local player's ID followed by the vIsAdd int,
 * passed through unchanged.
 */
using CS.Net;
using UnityEngine;

public class NetSendSetIsAddFriend
{
	public NetSendSetIsAddFriend(int vIsAdd)
	{
		Debug.Log("》》》》》》》》》》》》设置是否可以接受添加好友的申请");
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(7341);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.WriteInt(vIsAdd);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
