/*
 * Sends opcode 7121 using exactly the layout of NetSendUavAdvanced: the player ID, uvaId,
 * uav[0..5] and data[0..11]. Both arrays are read by fixed index, so short arrays throw.
 */
using CS.Net;
using UnityEngine;

public class NetSendUavStrengthen
{
	public NetSendUavStrengthen(int uvaId, int[] uav, int[] data)
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(7121);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.WriteInt(uvaId);
		netBitStream.WriteInt(uav[0]);
		netBitStream.WriteInt(uav[1]);
		netBitStream.WriteInt(uav[2]);
		netBitStream.WriteInt(uav[3]);
		netBitStream.WriteInt(uav[4]);
		netBitStream.WriteInt(uav[5]);
		netBitStream.WriteInt(data[0]);
		netBitStream.WriteInt(data[1]);
		netBitStream.WriteInt(data[2]);
		netBitStream.WriteInt(data[3]);
		netBitStream.WriteInt(data[4]);
		netBitStream.WriteInt(data[5]);
		netBitStream.WriteInt(data[6]);
		netBitStream.WriteInt(data[7]);
		netBitStream.WriteInt(data[8]);
		netBitStream.WriteInt(data[9]);
		netBitStream.WriteInt(data[10]);
		netBitStream.WriteInt(data[11]);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
