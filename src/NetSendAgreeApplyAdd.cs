/*
 * Sends opcode 4107 carrying the local player id followed by vPlayerId, with no other payload.
 */
using CS.Net;
using UnityEngine;

public class NetSendAgreeApplyAdd
{
	public NetSendAgreeApplyAdd(int vPlayerId)
	{
		NetBitStream pkg = new NetBitStream();
		pkg.BeginWrite(4107);	
		pkg.WriteInt(GameProData.Inst().player.me.playerID);	
		pkg.WriteInt(vPlayerId);
		pkg.EncodeHeader();
		PhotonTool.clinet.Send(pkg);		
	}
}
