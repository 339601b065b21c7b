/*
 * Handles the cancel-matching reply. The match-mode lock is released for every code; code 0 ends
 * matching, and code 1 posts 7003 and leaves IsMatching unchanged.
 */
using UnityEngine;
using CS.Net;
using Broadcast;
/// <summary>
/// 取消匹配协议
/// </summary>
public class NetReceiveUnMatching
	{
		public NetReceiveUnMatching (NetPacket packet)
		{
			CS.Net.NetBitStream bs = new CS.Net.NetBitStream ();
			bs.BeginRead (packet);
      
		
			bs.ReadInt ();
			int errorID = bs.ReadInt ();
			string errorTips = string.Empty;
		GameProData.Inst().LockSwapMatchMode =  false;
			switch (errorID) {
			case 0:
				Debug.Log("6223 - send succeed");
			    GameProData.Inst().IsMatching =  false;
  				break;
			case 1:
                ReceiveNotify.AddMessage(7003);
   			break;

			}	
		
		}
		
}
