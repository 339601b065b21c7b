/*
 * Sends opcode 7345 with the local player id and vPlayerId, logging a marker before building.
 */
using CS.Net;
using UnityEngine;

public class NetSendDeletedFromBlackList 
{
	public NetSendDeletedFromBlackList(int vPlayerId)
	{
        Debug.Log("》》》》》》》》》》》》将某人移出黑名单");
		NetBitStream pkg = new NetBitStream();
		pkg.BeginWrite(7345);	
		pkg.WriteInt(GameProData.Inst().player.me.playerID);	
		pkg.WriteInt(vPlayerId);		
		pkg.EncodeHeader();
		PhotonTool.clinet.Send(pkg);
	}

}
