/*
 * Sends opcode 7349 with the local player id then vPlayerId, logging a marker before building and
 * the body length after encoding.
 */
using CS.Net;
using UnityEngine;

public class NetSendAgreedSomeoneAddFriend
{
	public NetSendAgreedSomeoneAddFriend(int vPlayerId)
	{
        Debug.Log("》》》》》》》》》》》》玩家同意某人的加好友请求");
		NetBitStream pkg = new NetBitStream();
		pkg.BeginWrite(7349);	
		pkg.WriteInt(GameProData.Inst().player.me.playerID);	
		pkg.WriteInt(vPlayerId);
		pkg.EncodeHeader();
        Debug.Log(pkg.BodyLength);
		PhotonTool.clinet.Send(pkg);		
	}
}
