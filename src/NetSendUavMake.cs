/*
 * Sends the player id, then only the drawing's id, then count; a null drawItem throws when its id
 * is read, so nothing is sent.
 */
using CS.Net;
using UnityEngine;

/// <summary>
/// Makes count drones from the drawing, opcode 7127.
/// </summary>
public class NetSendUavMake
{
	public NetSendUavMake(Uavdrawing drawItem, int count)
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(7127);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.WriteInt(drawItem.id);
		netBitStream.WriteInt(count);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
