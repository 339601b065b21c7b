/*
 * Sends opcode 7043 with the local player id and vGlodId, which selects the gold package.
 */
using CS.Net;
using UnityEngine;

public class NetSendExchangeClickGold
{
	/// <summary>
	/// 购买金币
	/// </summary>
	public NetSendExchangeClickGold(int vGlodId)
    {
		NetBitStream pkg = new NetBitStream();
		pkg.BeginWrite(7043);	
		pkg.WriteInt(GameProData.Inst().player.me.playerID);
		pkg.WriteInt(vGlodId);	
		pkg.EncodeHeader();
        PhotonTool.clinet.Send(pkg);
	}
}
