using CS.Net;
using UnityEngine;

/// <summary>
/// Monster headshot report, opcode 7545: the weapon and monster ids, with no mode string.
/// </summary>
public class NetSendTaskHeadShotMonsterCount
{
	public NetSendTaskHeadShotMonsterCount(int WeaponId, int MonsterId)
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(7545);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.WriteInt(WeaponId);
		netBitStream.WriteInt(MonsterId);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
