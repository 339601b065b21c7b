/*
 * Shows a dialog tip naming the friend, and sends opcode 4111 with both ids only when the dialog
 * invokes SwapCallback.
 */
using UnityEngine;
using CS.Net;

public class NetSendDeleteFriend {

	private int playerId;

	public NetSendDeleteFriend(int vPlayerId, string vName)
	{
		// Stored so SwapCallback, which runs after the constructor has returned, knows the target.
		playerId = vPlayerId;

		string tip = string.Format(LanguageManager.GetText("WINFRIEND_DELETEFRIEND"), GameStaticData.GetNormalName(vName));
		TipExpand.AddTipMsg (this, TipType.DialogBox, new object[]{tip, vPlayerId},SwapCallback);
	}

	private void SwapCallback(object param)
	{

		NetBitStream pkg = new NetBitStream();
		pkg.BeginWrite(4111);	
		pkg.WriteInt(GameProData.Inst().player.me.playerID);	
		pkg.WriteInt(playerId);		
		pkg.EncodeHeader();
		PhotonTool.clinet.Send(pkg);	

	}
}
