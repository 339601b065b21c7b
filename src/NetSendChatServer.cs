using UnityEngine;
using CS.Net;
using ExitGames.Client.Photon;

/// <summary>
/// Sends the chat-server request with the player id.
/// </summary>
public class NetSendChatServer  
{
	public NetSendChatServer()
	{
		NetBitStream pkg = new NetBitStream();
        pkg.BeginWrite(8101);
        pkg.WriteInt(GameProData.Inst().player.me.playerID);
        pkg.EncodeHeader();
        PhotonTool.clinet.Send(pkg);
	}
}
