/*
 * Handles the quick-join reply. Code 0 clears isSendMsgByRoom, codes 1 and 2 queue localized tips,
 * and unlisted codes do nothing.
 */
using CS.Net;
using UnityEngine;

using System;

public class NetReceiveQuickJoinRoom
	{
		public NetReceiveQuickJoinRoom (NetPacket packet)
		{
			CS.Net.NetBitStream bs = new CS.Net.NetBitStream ();
			bs.BeginRead (packet);

            bs.ReadInt();
			int errorID = bs.ReadInt();
			string errorTips = string.Empty;

			switch (errorID) {
			case 0:
				// Success sets no tip, so only the flag changes.
				GameProData.Inst ().isSendMsgByRoom = false;
				break;
			case 1:
				errorTips = LanguageManager.GetText (LanguageKey.GAME_TIP_KICKUNKNOWERROR);
				break;
			case 2:
				errorTips = LanguageManager.GetText (LanguageKey.NOT_SERCH_ROOM);
				break;
			}	
				
			if (!string.Empty.Equals(errorTips))
				{
                    InfoQueue.I.Enqueue(errorTips);
				}		
				
		}
		
}
