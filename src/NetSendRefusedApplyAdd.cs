/*
 * Sends opcode 4105 with the local player's ID followed by vPlayerId, built and sent in the
 * constructor of this MonoBehaviour subclass.
 */
using CS.Net;
using UnityEngine;

public class NetSendRefusedApplyAdd : MonoBehaviour
{
	public NetSendRefusedApplyAdd(int vPlayerId)
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(4105);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.WriteInt(vPlayerId);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
