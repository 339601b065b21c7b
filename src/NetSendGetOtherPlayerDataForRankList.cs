/*
 * Sends opcode 7667 with the local player id first and vOtherPlayerId second, the order the server
 * reads them in.
 */
using UnityEngine;
using CS.Net;

public class NetSendGetOtherPlayerDataForRankList  {

	/// <summary>
	/// 请求查看其他玩家信息
	/// </summary>
	public NetSendGetOtherPlayerDataForRankList(int vOtherPlayerId)
	{
		NetBitStream pkg = new NetBitStream();
		pkg.BeginWrite(7667);	
		pkg.WriteInt(GameProData.Inst().player.me.playerID);
		// 我的ID
		pkg.WriteInt(vOtherPlayerId);
		// 对方的ID
		pkg.EncodeHeader();
		PhotonTool.clinet.Send(pkg);
	}

}
