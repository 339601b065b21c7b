/*
 * Sends opcode 7343 with the local player id followed by the id to place in the black list,
 * logging the body length.
 */
using CS.Net;
using UnityEngine;

public class NetSendAddToBlackList
{
	public NetSendAddToBlackList(int vPlayerId)
	{
        Debug.Log("》》》》》》》》》》》》将某人加入黑名单");
		NetBitStream pkg = new NetBitStream();
		pkg.BeginWrite(7343);	
		pkg.WriteInt(GameProData.Inst().player.me.playerID);	
		pkg.WriteInt(vPlayerId);		
		pkg.EncodeHeader();
        Debug.Log(pkg.BodyLength);
		PhotonTool.clinet.Send(pkg);	
	}
}
