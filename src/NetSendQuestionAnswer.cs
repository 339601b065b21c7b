/*
 * Sends opcode 7049 with the local player's ID followed by a fixed block of answer ints.
 */
using System.Collections.Generic;
using CS.Net;
using UnityEngine;

public class NetSendQuestionAnswer
{
	public NetSendQuestionAnswer(List<int> answerList)
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(7049);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		int num = 0;
		// Exactly eight answers are written. A list shorter than eight throws
		// ArgumentOutOfRangeException, and extra entries are ignored.
		for (int i = 0; i < 8; i++)
		{
			num = answerList[i];
			netBitStream.WriteInt(num);
		}
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
