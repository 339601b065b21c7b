/*
 * Sends opcode 7061 carrying only the local player id.
 */
using CS.Net;
using UnityEngine;

public class NetSendGetMarketRmbItem
{
	public NetSendGetMarketRmbItem()
	{
		NetBitStream pkg = new NetBitStream();
		pkg.BeginWrite(7061);	
		pkg.WriteInt(GameProData.Inst().player.me.playerID);
		pkg.EncodeHeader();
        PhotonTool.clinet.Send(pkg);
	}

}
