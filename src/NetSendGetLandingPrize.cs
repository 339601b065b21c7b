/*
 * Sends opcode 7273 whose only field is the local player id.
 */
using CS.Net;
using UnityEngine;

public class NetSendGetLandingPrize
{
	/// <summary>
	/// 领取每日登录奖励
	/// </summary>
	public NetSendGetLandingPrize()
	{
		NetBitStream pkg = new NetBitStream();
		pkg.BeginWrite(7273);	
		pkg.WriteInt(GameProData.Inst().player.me.playerID);
		pkg.EncodeHeader();
        PhotonTool.clinet.Send( pkg);
	}

}
