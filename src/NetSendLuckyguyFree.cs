/*
 * Logs a line, then sends a BeginWrite(1) message with only the player's ID. Its wire payload
 * matches NetSendLuckyguyDiamond; only the log text differs.
 */
using CS.Net;
using UnityEngine;

public class NetSendLuckyguyFree
{
	public NetSendLuckyguyFree()
	{
		Debug.Log("》》》》》》》》》》》》玩家免费使用幸运转盘，客户端发给服务器");
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(1);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
