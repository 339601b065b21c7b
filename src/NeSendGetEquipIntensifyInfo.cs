/*
 * Logs the request time, then sends the local player's id under message id 0, encoding the header
 * before the send.
 */
using CS.Net;
using UnityEngine;

public class NeSendGetEquipIntensifyInfo
{
	public NeSendGetEquipIntensifyInfo()
	{
		Debug.Log(Time.time + " 请求 获得装备强化信息  ");
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(0);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
