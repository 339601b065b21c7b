/*
 * Sends message 7525 with the local player's id, a server id and three ids, then logs the encoded
 * body length before sending.
 */
using CS.Net;
using UnityEngine;

public class NetSendAccessoriesSynthetic
{
	public NetSendAccessoriesSynthetic(int vServerId, int id0, int id1, int id2)
	{
		Debug.Log("》》》》》》》》》》》》配件合成，客户端发给服务器端");
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(7525);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.WriteInt(vServerId);
		netBitStream.WriteInt(id0);
		netBitStream.WriteInt(id1);
		netBitStream.WriteInt(id2);
		netBitStream.EncodeHeader();
		Debug.Log(netBitStream.BodyLength);
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
