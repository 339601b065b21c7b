using CS.Net;
using UnityEngine;

/// <summary>
/// Shares opcode 7543 with the monster kill count but has no mode string in its body.
/// </summary>
public class NetSendTaskHeadShotMonsterCount
{
	public NetSendTaskHeadShotMonsterCount(int WeaponId, int MonsterId)
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(7543);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.WriteInt(WeaponId);
		netBitStream.WriteInt(MonsterId);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
