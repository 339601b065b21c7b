/*
 * Sends opcode 7287 with the local player id followed by vTime as an int.
 */
using CS.Net;
using UnityEngine;

public class NetSendDiamondDrawTime
{

	/// <summary>
	/// 钻石抽卡
	/// </summary>
	public NetSendDiamondDrawTime(int vTime)
	{
		NetBitStream pkg = new NetBitStream();
		pkg.BeginWrite(7287);	
		pkg.WriteInt(GameProData.Inst().player.me.playerID);	
		pkg.WriteInt(vTime);
		pkg.EncodeHeader();
        PhotonTool.clinet.Send(pkg);
	}
}
