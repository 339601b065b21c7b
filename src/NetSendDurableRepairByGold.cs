/*
 * Sends opcode 7209 with the local player id and vGunServerId; the diamond repair differs only in
 * opcode.
 */
using CS.Net;
using UnityEngine;

public class NetSendDurableRepairByGold
{
	public NetSendDurableRepairByGold(int vGunServerId)
	{
		NetBitStream pkg = new NetBitStream();
		pkg.BeginWrite(7209);	
		pkg.WriteInt(GameProData.Inst().player.me.playerID);	
		pkg.WriteInt(vGunServerId);		
		pkg.EncodeHeader();
        PhotonTool.clinet.Send(pkg);	
	}
}
