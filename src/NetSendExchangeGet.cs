/*
 * Sends opcode 7451 with the local player id, a fixed 0, and vGiftStr in a 32-length fixed string
 * field.
 */
using CS.Net;
using UnityEngine;

public class NetSendExchangeGet
{
	/// <summary>
	/// 兑换领取
	/// </summary>
	public NetSendExchangeGet(string vGiftStr)
	{
		NetBitStream pkg = new NetBitStream();
		pkg.BeginWrite(7451);	
		pkg.WriteInt(GameProData.Inst().player.me.playerID);	
		pkg.WriteInt(0);	
		pkg.WriteFixLengthString(vGiftStr, 32);
		pkg.EncodeHeader();
        PhotonTool.clinet.Send(pkg);	
	}

}
