/*
 * Logs a line, then sends a BeginWrite(1) message holding only the local player's ID, which is
 * built and sent in the constructor.
 */
using CS.Net;
using UnityEngine;

public class NetSendLuckyguyDiamond
{
	public NetSendLuckyguyDiamond()
	{
		Debug.Log("》》》》》》》》》》》》玩家钻石使用幸运转盘一次，客户端发给服务器");
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(1);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
