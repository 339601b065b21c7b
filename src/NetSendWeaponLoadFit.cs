/*
 * Sends opcode 7213 with the local player's ID, then FittingID, then WeaponID, written as three
 * ints.
 */
using CS.Net;
using UnityEngine;

public class NetSendWeaponLoadFit
{
	public NetSendWeaponLoadFit(int FittingID, int WeaponID)
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(7213);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.WriteInt(FittingID);
		netBitStream.WriteInt(WeaponID);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
