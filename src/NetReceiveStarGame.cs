/*
 * Handles the start-game reply. It releases the match-mode lock before reading and resolves the
 * reported user id to a player name. On success it marks matching in group mode and posts 7004. On
 * failure it queues a tip and posts 7005; for the per-player weapon and level codes, it also sends
 * the tip as room chat.
 */
using CS.Net;
using UnityEngine;


public class NetReceiveStarGame
	{
		public NetReceiveStarGame (NetPacket packet)
		{
			GameProData.Inst().LockSwapMatchMode =  false;
			CS.Net.NetBitStream bs = new CS.Net.NetBitStream ();
			bs.BeginRead (packet);
			

			int ip = bs.ReadInt ();
			int errorID = bs.ReadInt ();
			int userid = bs.ReadInt();
			string errorTips = string.Empty;
		string name = string.Empty;
		if(userid!=0)
		{
		// Only playerDataList is searched, which holds the non-judge players from the last room
		// info; if several entries match, the last one wins.
		for(int i = 0;i<GameProData.Inst().playerDataList.Count;i++)
		{
			if(GameProData.Inst().playerDataList[i].id ==  userid)
			{
			
				name = GameProData.Inst().playerDataList[i].name;
			}
		}
		}
		// A user id of 0, or one not in the list, falls back to the unknown-player text.
		if(name == string.Empty)
			name=LanguageManager.GetText(LanguageKey.UNKNOWN_PLAYERS);
			if(errorID == 0) {
			//开启游戏成功
			if(GameProData.Inst().FightMatchMode == FightMatchMode.GroupMode)
				GameProData.Inst().IsMatching =  true;
			ReceiveNotify.AddMessage(7004);
			} else {
				//开启游戏失败
				if(errorID == 1) {
				}
				else if(errorID == 2) {

				errorTips = LanguageManager.GetText (LanguageKey.NO_HOST_NO_START_GAME);
				}
				else if(errorID == 3) {

					errorTips = LanguageManager.GetText (LanguageKey.NO_IN_ROOM);
				}	
				else if(errorID == 4) {

					errorTips = LanguageManager.GetText (LanguageKey.AT_LEAST_ONE_PERSON);
				}
				else if(errorID == 5) {

				errorTips = LanguageManager.GetText (LanguageKey.HOST_LEAVEL_AND_NOT_ENTER_FIGHT);
				
				}
				else if(errorID == 6) {

					errorTips = LanguageManager.GetText (LanguageKey.HOST_CANCEL_FIGHT);
				}
				else if(errorID == 7) {

					// Example: code 8 with a user id matching a player named P1 yields the grenade
					// text followed by ":P1", which is sent to room chat and queued below.
					errorTips = LanguageManager.GetText (LanguageKey.NOT_WEAPON_SNIPER)+":"+name;
				new NetSendPlayerChat(errorTips,AllChatType.RoomChat);
				}
				else if(errorID == 8) {

					errorTips = LanguageManager.GetText (LanguageKey.NOT_WEAPON_GRENADES)+":"+name;
				new NetSendPlayerChat(errorTips,AllChatType.RoomChat);
				}
				else if(errorID == 9) {

					errorTips = LanguageManager.GetText (LanguageKey.NOT_WEAPON_KNIFE)+":"+name;
				new NetSendPlayerChat(errorTips,AllChatType.RoomChat);
				}
				else if(errorID == 10) {

					errorTips = LanguageManager.GetText (LanguageKey.NOT_WEAPON_PISTOL)+":"+name;
				new NetSendPlayerChat(errorTips,AllChatType.RoomChat);
				}
				else if(errorID == 11) {

					errorTips = LanguageManager.GetText (LanguageKey.NEED_LV_ERROR)+":"+name;
				new NetSendPlayerChat(errorTips,AllChatType.RoomChat);
				}
				// Every nonzero code reaches this line; code 1 and unlisted codes queue an empty
				// errorTips.
				InfoQueue.I.Enqueue(errorTips);
				ReceiveNotify.AddMessage(7005);
			}
		
		}
		
}
