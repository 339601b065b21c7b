/*
 * Sends opcode 7303 with the local player id, gunPos and ServerID in that order.
 */
using CS.Net;

public class NetSendGunGroupData
{
	public NetSendGunGroupData(int gunPos, int ServerID)
	{
		NetBitStream pkg = new NetBitStream();
		pkg.BeginWrite(7303);	
		pkg.WriteInt(GameProData.Inst().player.me.playerID);
		
		pkg.WriteInt(gunPos);		
		pkg.WriteInt(ServerID);		
		pkg.EncodeHeader();
        PhotonTool.clinet.Send(pkg);
	}
}
