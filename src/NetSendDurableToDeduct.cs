/*
 * Sends opcode 9908 with the local player id, vGunServerId and vDeductDurableNum, the amount of
 * durability to take off.
 */
using CS.Net;
using UnityEngine;

public class NetSendDurableToDeduct
{
	public NetSendDurableToDeduct(int vGunServerId, int vDeductDurableNum)
	{
		NetBitStream pkg = new NetBitStream();
        pkg.BeginWrite(9908);
		pkg.WriteInt(GameProData.Inst().player.me.playerID);	
		pkg.WriteInt(vGunServerId);		
		pkg.WriteInt(vDeductDurableNum);		
		pkg.EncodeHeader();
        PhotonTool.clinet.Send(pkg);
	}
}
