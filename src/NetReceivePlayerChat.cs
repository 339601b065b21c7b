/*
 * Handles the reply to a sent chat message. After an int it reads an error code, and it queues the
 * unknown-error tip for code 1 or the not-in-room tip for code 2.
 */
using CS.Net;
using UnityEngine;
using Broadcast;

/// <summary>
/// Net receive player chat.
/// 发送聊天协议返回
/// </summary>
public class NetReceivePlayerChat
	{
		public NetReceivePlayerChat (NetPacket packet)
		{
			CS.Net.NetBitStream bs = new CS.Net.NetBitStream ();
			bs.BeginRead (packet);
         
			int ip = bs.ReadInt ();
			int errorID = bs.ReadInt ();
			string errorTips = string.Empty;

			switch (errorID) {
			case 0:
				// Code 0 and unlisted codes queue nothing.
				break;
			case 1:
				errorTips = LanguageManager.GetText (LanguageKey.GAME_TIP_KICKUNKNOWERROR);
				break;
			case 2:
				errorTips = LanguageManager.GetText (LanguageKey.NO_IN_ROOM);
				break;
			}	
				
			if (!string.Empty.Equals(errorTips))
				{
                    InfoQueue.I.Enqueue(errorTips);
				}		
				
		}
		
}
