/*
 * Sends opcode 7019 with the local player id and the account as a variable-length string, logging
 * the account first.
 */
using CS.Net;
using UnityEngine;

public class NetSendChackAccount
{
	public NetSendChackAccount(string account)
	{
		NetBitStream pkg = new NetBitStream();
		pkg.BeginWrite(7019);	
		pkg.WriteInt(GameProData.Inst().player.me.playerID);
		string vAccount = account;
		Debug.LogError(vAccount);
		pkg.WriteString(vAccount);
		pkg.EncodeHeader();
		PhotonTool.clinet.Send(pkg);
	}
}
