/*
 * Logs Time.time, then sends opcode 7409 with the local player's ID. All of this happens inside
 * the constructor.
 */
using CS.Net;
using UnityEngine;

public class NetSendRefreshShopByFree : MonoBehaviour
{
	public NetSendRefreshShopByFree()
	{
		Debug.Log(Time.time + " 请求 使用免费刷新  ");
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(7409);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
