/*
 * Sends opcode 14101 with a leading 0, then the local player id, then the server id held in
 * DataManagerES.
 */
using CS.Net;
using UnityEngine;

public class NetSendBuyESscore
{
    public NetSendBuyESscore()
	{	
		NetBitStream pkg = new NetBitStream();
		pkg.BeginWrite(14101);	
		pkg.WriteInt(0);
		pkg.WriteInt(GameProData.Inst().player.me.playerID);
        pkg.WriteInt(GameProData.Inst().DataManagerES.serverId);
		pkg.EncodeHeader();
        PhotonTool.clinet.Send( pkg);
	}
}
