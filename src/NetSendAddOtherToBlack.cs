/*
 * Shows a dialog tip naming the target, and sends opcode 4115 with both ids only when the dialog
 * invokes SwapCallback.
 */
using UnityEngine;

public class NetSendAddOtherToBlack : MonoBehaviour {

	private int playerId;

	public  NetSendAddOtherToBlack(int vPlayerId, string vName)
	{
		// Kept in a field because the send happens later in SwapCallback, not in the constructor.
		playerId = vPlayerId;

		string tip = string.Format(LanguageManager.GetText("WINFRIEND_ADDBLACK"), GameStaticData.GetNormalName(vName));
		TipExpand.AddTipMsg (this, TipType.DialogBox, new object[]{tip, vPlayerId},SwapCallback);
	}

	private void SwapCallback(object param)
	{

		CS.Net.NetBitStream pkg = new CS.Net.NetBitStream();
		pkg.BeginWrite(4115);	
		pkg.WriteInt(GameProData.Inst().player.me.playerID);	
		pkg.WriteInt(playerId);		
		pkg.EncodeHeader();
		PhotonTool.clinet.Send(pkg);	

	}
}
