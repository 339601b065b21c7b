/*
 * Sends opcode 7065 carrying only the local player id.
 */
using CS.Net;
using UnityEngine;
public class NetSendGetRandomPlayerName
{
	public NetSendGetRandomPlayerName()
	{
		NetBitStream pkg = new NetBitStream();
		pkg.BeginWrite(7065);	
		pkg.WriteInt(GameProData.Inst().player.me.playerID);
		pkg.EncodeHeader();
        PhotonTool.clinet.Send(pkg);
	}
}
