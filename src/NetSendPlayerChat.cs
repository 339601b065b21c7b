using CS.Net;
using UnityEngine;

/// <summary>
/// Room or fight chat: the message, then the chat type as one byte, opcode 6123.
/// </summary>
public class NetSendPlayerChat
{
	public NetSendPlayerChat(string message, AllChatType chatType)
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(6123);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.WriteString(message);
		netBitStream.WriteByte((byte)chatType);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
