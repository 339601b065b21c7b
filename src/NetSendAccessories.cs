/*
 * Sends message 7521 with the local player's id, then the server id, type, lock count and three
 * wash-index values, written in that fixed order.
 */
using CS.Net;
using UnityEngine;

public class NetSendAccessories
{
	public NetSendAccessories(int vServerId, int vType, int LockNum, int vIsWashIndex0, int vIsWashIndex1, int vIsWashIndex2)
	{
		Debug.Log("》》》》》》》》》》》》配件洗练，客户端发给服务器端");
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(7521);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.WriteInt(vServerId);
		netBitStream.WriteInt(vType);
		netBitStream.WriteInt(LockNum);
		netBitStream.WriteInt(vIsWashIndex0);
		netBitStream.WriteInt(vIsWashIndex1);
		netBitStream.WriteInt(vIsWashIndex2);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
