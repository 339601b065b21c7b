/*
 * Sends opcode 7693 with the local player id and vMessage as a variable-length string.
 */
using CS.Net;
using UnityEngine;

public class NetSendHornChat 
{
	public NetSendHornChat(string vMessage)
	{
		NetBitStream pkg = new NetBitStream();
		pkg.BeginWrite(7693);	
		pkg.WriteInt(GameProData.Inst().player.me.playerID);	
		pkg.WriteString(vMessage);		
		pkg.EncodeHeader();
        PhotonTool.clinet.Send(pkg);
	}
}
