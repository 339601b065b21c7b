/*
 * Sends opcode 7415 with the local player id and goodId, which picks what is bought.
 */
using CS.Net;
using UnityEngine;

public class NetSendBuyEScoin
{
	/// <summary>
	/// 购买ES币
	/// </summary>
	public NetSendBuyEScoin(int goodId)
	{
		NetBitStream pkg = new NetBitStream();
		pkg.BeginWrite(7415);	
		pkg.WriteInt(GameProData.Inst().player.me.playerID);
        pkg.WriteInt(goodId);
		pkg.EncodeHeader();
        PhotonTool.clinet.Send( pkg);
	}

}
