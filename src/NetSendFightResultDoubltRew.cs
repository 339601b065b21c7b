/*
 * Sends opcode 7471 carrying only the local player id.
 */
using CS.Net;
using UnityEngine;

public class NetSendFightResultDoubltRew
{
	public NetSendFightResultDoubltRew()
	{
		NetBitStream pkg = new NetBitStream();
		pkg.BeginWrite(7471);	
		pkg.WriteInt(GameProData.Inst().player.me.playerID);
        
		pkg.EncodeHeader();
        PhotonTool.clinet.Send(pkg);
	}
}
