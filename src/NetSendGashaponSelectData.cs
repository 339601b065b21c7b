/*
 * Sends opcode 7295 holding the local player id followed by selectId, both as ints, with no other
 * fields.
 */
using CS.Net;
using UnityEngine;

public class NetSendGashaponSelectData
{
	/// <summary>
	/// 扭蛋确认选择
	/// </summary>
	/// <param name="selectId">Select identifier.</param>
	public NetSendGashaponSelectData(int selectId)
	{
		NetBitStream pkg = new NetBitStream();
		pkg.BeginWrite(7295);	
		pkg.WriteInt(GameProData.Inst().player.me.playerID);
		pkg.WriteInt(selectId);		
		pkg.EncodeHeader();
        PhotonTool.clinet.Send(pkg);
	}
}
