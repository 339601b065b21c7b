/*
 * Sends opcode 7063 whose only field is the local player id; nothing here chooses an amount.
 */
using CS.Net;
using UnityEngine;

public class NetSendBuyDiamond
{
	/// <summary>
	/// 购买钻石
	/// </summary>
	public NetSendBuyDiamond()
	{
		NetBitStream pkg = new NetBitStream();
		pkg.BeginWrite(7063);	
		pkg.WriteInt(GameProData.Inst().player.me.playerID);
		pkg.EncodeHeader();
        PhotonTool.clinet.Send( pkg);
	}

}
