/*
 * Sends opcode 7555 using the same field layout as NetSendTaskKillCharInMode, which is the player
 * ID, modelName at fixed length 8, baseID, curHp, two bytes and mapid.
 */
using CS.Net;
using UnityEngine;

public class NetSendTaskKillHeaderCharInMode
{
	public NetSendTaskKillHeaderCharInMode(string modelName, int baseID, int curHp, int isMonsterSource, int isMonsterNormal, int mapid)
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(7555);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.WriteFixLengthString(modelName, 8);
		netBitStream.WriteInt(baseID);
		netBitStream.WriteInt(curHp);
		// As with the previous flag, the int is cast to a byte.
		netBitStream.WriteByte((byte)isMonsterSource);
		netBitStream.WriteByte((byte)isMonsterNormal);
		netBitStream.WriteInt(mapid);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
