/*
 * Validates the target id and, when isYanZheng is true, refuses players already in the friend
 * list, in the black list, or equal to the local player's own id; each refusal shows a localized
 * tip and sends nothing. Otherwise it sends opcode 4103 with both ids, the name in a 32-length
 * field and the message in a 64-length field.
 */
using UnityEngine;
using CS.Net;

public class NeSendApplyAddFriendOther : MonoBehaviour {

	public NeSendApplyAddFriendOther(string vPlayerId, string vPlayerName, string vMsg, bool isYanZheng = true)
	{
		int id = 0;
		// A non-numeric id such as "abc" stops here even when isYanZheng is false, so the
		// int.Parse calls below only ever see numeric text.
		if(!int.TryParse(vPlayerId, out id))
		{
			string tip = LanguageManager.GetText("WINFRIEND_ADDFRIEND_1");
			TipExpand.AddTipMsg (this, TipType.DEFAULT, new object[]{tip});
			return;
		}

		if(isYanZheng)
		{
			if(GameProData.Inst().mFriendManager.CheckIsInFriendList(int.Parse(vPlayerId)))
			{
				string tip = LanguageManager.GetText("WINFRIEND_ADDFRIEND_2");
				TipExpand.AddTipMsg (this, TipType.DEFAULT, new object[]{tip});
				return;
			}

			if(GameProData.Inst().mFriendManager.CheckIsInBlackList(int.Parse(vPlayerId)))
			{
				string tip = LanguageManager.GetText("WINFRIEND_ADDFRIEND_3");
				TipExpand.AddTipMsg (this, TipType.DEFAULT, new object[]{tip});
				return;
			}

			if(GameProData.Inst().player.me.playerID == int.Parse(vPlayerId))
			{
				string tip = LanguageManager.GetText("WINFRIEND_ADDFRIEND_4");
				TipExpand.AddTipMsg (this, TipType.DEFAULT, new object[]{tip});
				return;
			}
		}

		NetBitStream pkg = new NetBitStream();
		pkg.BeginWrite(4103);	
		pkg.WriteInt(GameProData.Inst().player.me.playerID);	
		pkg.WriteInt(int.Parse(vPlayerId));
		pkg.WriteFixLengthString(vPlayerName, 32);
		// An empty vMsg is replaced by the game's default add-friend message before writing.
		pkg.WriteFixLengthString(vMsg == string.Empty ? GameStaticData.AddFriendMsgDefult : vMsg, 64);
		pkg.EncodeHeader();
		PhotonTool.clinet.Send (pkg);
	}
}
