/*
 * Sends opcode 7553 describing a kill: player ID, modelName at fixed length 8, baseID, curHp, two
 * flag bytes and mapid.
 */
using CS.Net;
using UnityEngine;

public class NetSendTaskKillCharInMode
{
	public NetSendTaskKillCharInMode(string modelName, int baseID, int curHp, int isMonsterSource, int isMonsterNormal, int mapid)
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(7553);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.WriteFixLengthString(modelName, 8);
		netBitStream.WriteInt(baseID);
		netBitStream.WriteInt(curHp);
		// Each flag is narrowed to one byte, so only values 0 to 255 arrive as given.
		netBitStream.WriteByte((byte)isMonsterSource);
		netBitStream.WriteByte((byte)isMonsterNormal);
		netBitStream.WriteInt(mapid);
		netBitStream.EncodeHeader();
		// This sender checks clinet for null and simply skips sending when it is missing.
		if (PhotonTool.clinet != null)
		{
			PhotonTool.clinet.Send(netBitStream, 0);
		}
	}
}
