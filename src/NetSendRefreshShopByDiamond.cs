/*
 * Logs Time.time, then sends opcode 7411 with the local player's ID. All of this happens inside
 * the constructor.
 */
using CS.Net;
using UnityEngine;

public class NetSendRefreshShopByDiamond : MonoBehaviour
{
	public NetSendRefreshShopByDiamond()
	{
		Debug.Log(Time.time + " 请求 使用钻石刷新  ");
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(7411);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
