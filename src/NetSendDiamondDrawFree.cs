/*
 * Logs the current time, then sends opcode 7289 whose only field is the local player id.
 */
using CS.Net;
using UnityEngine;

public class NetSendDiamondDrawFree
{

	/// <summary>
	/// 免费钻石抽卡
	/// </summary>
	public NetSendDiamondDrawFree()
	{
        Debug.Log(Time.time + " 客户端发送免费钻石抽奖   ");
		NetBitStream pkg = new NetBitStream();
		pkg.BeginWrite(7289);	
		pkg.WriteInt( GameProData.Inst().player.me.playerID);	
		pkg.EncodeHeader();
        PhotonTool.clinet.Send(pkg);
	}
}
