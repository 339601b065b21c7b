/*
 * Handles the set-ready reply: after skipping an int, it reads an error code and queues the tip
 * that matches codes 1 to 4.
 */
using CS.Net;
using UnityEngine;

/// <summary>
/// 设置准备
/// </summary>
public class NetReceiveSetReady
	{
		public NetReceiveSetReady (NetPacket packet)
		{
			CS.Net.NetBitStream bs = new CS.Net.NetBitStream ();
			bs.BeginRead (packet);

			bs.ReadInt (); //backIp
			int errorID = bs.ReadInt ();
			string errorTips = string.Empty;

			switch (errorID) {
			case 0:
				// Code 0 and unlisted codes leave errorTips empty, so no tip is queued.
				break;
			case 1:
				errorTips = LanguageManager.GetText (LanguageKey.GAME_TIP_KICKUNKNOWERROR);
				break;
			case 2:
				errorTips = LanguageManager.GetText (LanguageKey.HOST_NOT_CANCEL);
				break;
			case 3:
				errorTips = LanguageManager.GetText (LanguageKey.NO_IN_ROOM);
				break;
			case 4:
				errorTips = LanguageManager.GetText (LanguageKey.FIGHT_END_AND_NOT_READY);
				break;
			}	
			
			if (!string.Empty.Equals(errorTips))
				{
                    InfoQueue.I.Enqueue(errorTips);
      			}
		
		}
		
}
