/*
 * Sends opcode 7207 with the local player id and vGoodsId, the portrait being bought.
 */
using CS.Net;
using UnityEngine;

public class NetSendBuyPortrait
{
	/// <summary>
	/// 购买未解锁的头像
	/// </summary>
	public NetSendBuyPortrait(int vGoodsId)
	{
		NetBitStream pkg = new NetBitStream();
		pkg.BeginWrite(7207);	
		pkg.WriteInt(GameProData.Inst().player.me.playerID);
		pkg.WriteInt(vGoodsId);
		pkg.EncodeHeader();
		PhotonTool.clinet.Send(pkg);
	}
}
