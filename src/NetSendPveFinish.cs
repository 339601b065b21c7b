/*
 * Sends opcode 7607 with the player ID, isWin, a constant 0 and one int per star.
 */
using CS.Net;
using UnityEngine;

public class NetSendPveFinish
{
	public NetSendPveFinish(int isWin, bool[] star)
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(7607);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.WriteInt(isWin);
		netBitStream.WriteInt(0);
		// The body grows with star.Length. For example, {true,false,true} appends 1,0,1.
		for (int i = 0; i < star.Length; i++)
		{
			netBitStream.WriteInt((!star[i]) ? 0 : 1);
		}
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
