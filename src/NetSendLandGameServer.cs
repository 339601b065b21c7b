/*
 * Builds opcode 7001 from the local player's ID, the channel, a constant 0, the current language
 * as an int, the game id, GameStaticData.coreValue, vPlatId as a uint and vszPlat, then sends it.
 */
using CS.Net;
using UnityEngine;

public class NetSendLandGameServer
{
	public static int AccountId = 0;

	public NetSendLandGameServer(uint vPlatId, string vszPlat, int channel)
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(7001);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.WriteInt(channel);
		netBitStream.WriteInt(0);
		netBitStream.WriteInt((int)LanguageManager.CurrentLanguage);
		netBitStream.WriteInt(PhonePlatformEvent.gameid);
		netBitStream.WriteInt(GameStaticData.coreValue);
		netBitStream.WriteUInt(vPlatId);
		netBitStream.WriteString(vszPlat);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
