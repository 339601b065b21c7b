/*
 * Handles the join-room reply. After skipping a leading int, it reads an error code and a match
 * mode id, then either notifies success, broadcasts a password prompt, or queues a localized error
 * tip.
 */
using CS.Net;
using UnityEngine;

public class NetReceiveJoinRoom
	{
		public NetReceiveJoinRoom (NetPacket packet)
		{
			CS.Net.NetBitStream bs = new CS.Net.NetBitStream ();
			bs.BeginRead (packet);
         
 
            bs.ReadInt ();//ip
			int errorID = bs.ReadInt ();
            string errorTips = string.Empty;
            // This field follows the error code in the packet, so it is read for every reply; only
            // codes 8 and 9 use it.
            int matchModeId = bs.ReadInt();
			switch (errorID) {
     			case 0:
                    // Code 0 is success, so no tip is set.
                    ReceiveNotify.AddMessage(2);
				break;
			case 1:
      			errorTips = LanguageManager.GetText (LanguageKey.GAME_TIP_KICKUNKNOWERROR);
				break;
			case 2:
                errorTips = LanguageManager.GetText(LanguageKey.PASSWORD_ERROR);
				break;
			case 3:
                errorTips = LanguageManager.GetText(LanguageKey.ROOM_IS_FULL);
				break;
			case 4:
                errorTips = LanguageManager.GetText(LanguageKey.PLAYER_IS_IN_OTHER_ROOM);
 				break;
 			case 5:
                errorTips = LanguageManager.GetText(LanguageKey.ROOM_NOT_EXIST);
  				break;
 			case 6:
                  errorTips = LanguageManager.GetText(LanguageKey.NEED_LV_ERROR);
                  break;
            case 7:
                  errorTips = LanguageManager.GetText(LanguageKey.ROOM_STATE_BY_FIGHT_OR_MATCH);
                  break;
            case 8:
                errorTips = string.Format(LanguageManager.GetText(LanguageKey.JOIN_ROOM_ERROR), matchModeId);
                break;
			case 9:
				//提示密码错误，请输入新密码
                Broadcast.BroadcastMsg.Instance.Broadcast(WIN_ROOM_DATA.ENTER_PASSWORD_BY_SERCH_ROOM.ToString(), matchModeId);
				break;
			}	
		
            // Unlisted codes leave errorTips empty, so nothing is queued.
            if (!string.Empty.Equals(errorTips))
				{
                    InfoQueue.I.Enqueue(errorTips);
				}		
			
				
		}
		
}
