/*
 * Sends message 7231 with the player id, the item id to use, then five variable-length strings.
 * The order of these writes is the wire layout, so reordering them changes the meaning of every
 * later field.
 */
using CS.Net;
using UnityEngine;

public class NetSendESConvertReward
{
	public NetSendESConvertReward(int itemIdToUse, string name, string phone, string qq, string address, string mail)
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(7231);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.WriteInt(itemIdToUse);
		netBitStream.WriteString(name);
		netBitStream.WriteString(phone);
		netBitStream.WriteString(qq);
		netBitStream.WriteString(address);
		netBitStream.WriteString(mail);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
