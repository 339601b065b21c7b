/*
 * Same layout as the plain horn chat, local player id then variable-length message, but under
 * opcode 7697.
 */
using CS.Net;
using UnityEngine;
public class NetSendHornChatDiamond
{
	public NetSendHornChatDiamond(string vMessage)
	{
		NetBitStream pkg = new NetBitStream();
		pkg.BeginWrite(7697);	
		pkg.WriteInt(GameProData.Inst().player.me.playerID);	
		pkg.WriteString(vMessage);		
		pkg.EncodeHeader();
        PhotonTool.clinet.Send(pkg);
    }
}
