/*
 * Handles the leave-matching reply. The match-mode lock is released for every error code, and
 * codes 0 and 2 also end matching and post notifications.
 */
using UnityEngine;
using Broadcast;
/// <summary>
/// 离开匹配协议
/// </summary>
public class NetReceiveLeaveMatching
	{
	public NetReceiveLeaveMatching (CS.Net.NetPacket packet)
		{
		CS.Net.NetBitStream bs = new CS.Net.NetBitStream ();
		bs.BeginRead (packet);
      
		
		bs.ReadInt ();
		int errorID = bs.ReadInt ();
		string errorTips = string.Empty;
		GameProData.Inst().LockSwapMatchMode =  false;
		switch (errorID) {
			case 0:
			 GameProData.Inst().IsMatching =  false;
             GameProData.Inst().LockSwapMatchMode = false;
			 ReceiveNotify.AddMessage(7002);
			break;
			case 1:
		break;
			case 2:
			GameProData.Inst().IsMatching =  false;
            GameProData.Inst().LockSwapMatchMode = false;
			// Code 2 posts 17 before 7002; code 1 and unlisted codes change only the lock.
			ReceiveNotify.AddMessage(17);
			   ReceiveNotify.AddMessage(7002);
			break;
			}	
		
				
		}
		
}
