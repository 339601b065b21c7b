/*
 * Sends opcode 7129 with the player ID, uvaId and six entries from data, which makes 8 ints in
 * total.
 */
using CS.Net;
using UnityEngine;

public class NetSendUavRemodel
{
	public NetSendUavRemodel(int uvaId, int[] data)
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(7129);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.WriteInt(uvaId);
		// data needs at least six entries, or indexing throws before Send. Entries past data[5]
		// are ignored.
		netBitStream.WriteInt(data[0]);
		netBitStream.WriteInt(data[1]);
		netBitStream.WriteInt(data[2]);
		netBitStream.WriteInt(data[3]);
		netBitStream.WriteInt(data[4]);
		netBitStream.WriteInt(data[5]);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
