/*
 * Handles the team-change reply: after an int, it reads an error code and queues a localized tip
 * for codes 1 to 3.
 */
using CS.Net;
using UnityEngine;
using System;
public class NetReceiveTeamByRoom
	{
		public NetReceiveTeamByRoom (NetPacket packet)
		{
			CS.Net.NetBitStream bs = new CS.Net.NetBitStream ();
			bs.BeginRead (packet);
			
			bs.ReadInt (); //backIp
			int errorID = bs.ReadInt ();
			string errorTips = string.Empty;

			switch (errorID) {
			case 0:
     			// The team id is present only on success; it is read and logged but not stored.
     			int teamID = bs.ReadInt();
				UnityEngine.Debug.Log("teamID - " + teamID);
				break;
			case 1:
				errorTips = LanguageManager.GetText (LanguageKey.GAME_TIP_KICKUNKNOWERROR);
				break;
			case 2:
				errorTips = LanguageManager.GetText (LanguageKey.WINQUALIFYING_PROXY_ERROR_3);
				break;
			case 3:
				errorTips = LanguageManager.GetText (LanguageKey.NO_IN_ROOM);
				break;
			}	
			
			if (!string.Empty.Equals (errorTips))
				{
                    InfoQueue.I.Enqueue(errorTips);
     			}
		
		}
		
}
