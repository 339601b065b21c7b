/*
 * Logs vTime, then sends opcode 7283 with the local player id and vTime as ints.
 */
using CS.Net;
using UnityEngine;

public class NetSendGoldDrawTime
{

	/// <summary>
	/// 金钱抽卡
	/// </summary>
	public NetSendGoldDrawTime(int vTime)
	{
        Debug.Log(Time.time + "	客户端发送金币抽奖次数 ：g" +  vTime.ToString());
		NetBitStream pkg = new NetBitStream();
		pkg.BeginWrite(7283);	
		pkg.WriteInt(GameProData.Inst().player.me.playerID);	
		pkg.WriteInt(vTime);
		pkg.EncodeHeader();
        PhotonTool.clinet.Send(pkg);
	}
}
