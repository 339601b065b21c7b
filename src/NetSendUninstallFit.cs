/*
 * Sends opcode 7215 with the local player's ID followed by WeaponsID, built and sent in the
 * constructor.
 */
using CS.Net;
using UnityEngine;

public class NetSendUninstallFit
{
	public NetSendUninstallFit(int WeaponsID)
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(7215);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.WriteInt(WeaponsID);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
