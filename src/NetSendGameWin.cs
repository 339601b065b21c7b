/*
 * Sends opcode 7561 with the local player id, vGameMode in an 8-length fixed string, then team and
 * inftype.
 */
using CS.Net;
using UnityEngine;

public class NetSendGameWin
{
	public NetSendGameWin(string vGameMode,int team,int inftype)
	{
		NetBitStream pkg = new NetBitStream();
		pkg.BeginWrite(7561);	
		pkg.WriteInt(GameProData.Inst().player.me.playerID);
		pkg.WriteFixLengthString(vGameMode, 8);
        pkg.WriteInt(team);
        pkg.WriteInt(inftype);
		pkg.EncodeHeader();
        PhotonTool.clinet.Send(pkg);
	}
}
