using CS.Net;
using UnityEngine;

/// <summary>
/// Asks for the player's fight power after the loadout changes, opcode 7579 (MessageIdentifiers.NET_SEND_RAID_PLAYER_FIGHTING).
/// </summary>
public class NetSendRaidPlayerFighting
{
	public NetSendRaidPlayerFighting()
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(7579);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
