/*
 * Logs the current time, then sends opcode 7285 whose only field is the local player id.
 */
using CS.Net;
using UnityEngine;

public class NetSendGoldDrawFree
{

	/// <summary>
	/// 免费金钱抽卡
	/// </summary>
	public NetSendGoldDrawFree()
	{
		Debug.Log(Time.time + "	客户端发送	免费	 抽奖  ");
		NetBitStream pkg = new NetBitStream();
		pkg.BeginWrite(7285);	
		pkg.WriteInt(GameProData.Inst().player.me.playerID);	
		pkg.EncodeHeader();
        PhotonTool.clinet.Send(pkg);
	}
}
