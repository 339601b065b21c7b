/*
 * Sends opcode 7211 with the local player id and vGunServerId, the gun to repair.
 */
using CS.Net;


public class NetSendDurableRepairByDiamond
{
	public NetSendDurableRepairByDiamond(int vGunServerId)
	{
		NetBitStream pkg = new NetBitStream();
		pkg.BeginWrite(7211);	
		pkg.WriteInt(GameProData.Inst().player.me.playerID);	
		pkg.WriteInt(vGunServerId);		
		pkg.EncodeHeader();
        PhotonTool.clinet.Send(pkg);
	}
}
