/*
 * Handles the set-password reply: after skipping an int, it reads an error code and queues a
 * localized tip.
 */
using CS.Net;
using UnityEngine;
using Broadcast;


public class NetReceiveSetdPassword
	{
		public NetReceiveSetdPassword (NetPacket packet)
		{
			CS.Net.NetBitStream bs = new CS.Net.NetBitStream ();
			bs.BeginRead (packet);
			bs.ReadInt (); //backIp
			int errorID = bs.ReadInt ();
			string errorTips = string.Empty;

			switch (errorID) {
			case 0:
				// Unlike most replies here, success also produces a tip, so codes 0 to 4 all queue
				// text and only unlisted codes stay silent.
				errorTips = LanguageManager.GetText (LanguageKey.SET_PASSWORD_SUCCEED);
				break;
			case 1:
   				errorTips = LanguageManager.GetText (LanguageKey.GAME_TIP_KICKUNKNOWERROR);
				break;
			case 2:
				errorTips = LanguageManager.GetText (LanguageKey.NO_HOST_NO_PERMISSIONS);
				break;
			case 3:
				errorTips = LanguageManager.GetText (LanguageKey.PLAYER_IS_IN_OTHER_ROOM);
				break;
			case 4:
			errorTips = LanguageManager.GetText (LanguageKey.NO_IN_ROOM);
			break;
			}	
				
			if (!string.Empty.Equals (errorTips)) {
                    InfoQueue.I.Enqueue(errorTips);
			}
				
		}
		
}
