/*
 * Sends opcode 7401 with the local player id, the goods id and the quantity, written in that order
 * as three ints.
 */
using CS.Net;
using UnityEngine;

public class NetSendBuyGoods
{
	/// <summary>
	/// 购买物品
	/// </summary>
	public NetSendBuyGoods(int vGoodsId, int vGoodsNum)
    {
        NetBitStream pkg = new NetBitStream();
        pkg.BeginWrite(7401);
        pkg.WriteInt(GameProData.Inst().player.me.playerID);
        pkg.WriteInt(vGoodsId);
        pkg.WriteInt(vGoodsNum);
        pkg.EncodeHeader();
		PhotonTool.clinet.Send(pkg);
    }
}
