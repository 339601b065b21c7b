/*
 * Holds two match-request reply handlers. Each skips one int, reads an error code and releases the
 * match-mode lock; a nonzero code queues a tip and posts notification 7001.
 */
using UnityEngine;
using CS.Net;
using Broadcast;

public class NetReceiveMatching
	{
    public NetReceiveMatching(NetPacket packet)
		{
		CS.Net.NetBitStream bs = new CS.Net.NetBitStream ();
		bs.BeginRead (packet);
      	bs.ReadInt ();
		int errorID = bs.ReadInt ();
		string errorTips = string.Empty;
		GameProData.Inst().LockSwapMatchMode =  false;
		// Only this handler stores the raw code in GameProData.errorID, and it does so for every
		// code, including 0.
		GameProData.Inst().errorID = errorID;
		if(errorID == 0)
		{
		} else {
		if(errorID == 8)
		{
			errorTips = LanguageManager.GetText(LanguageKey.NEED_LV_ERROR);
		}
		// errorTips holds the level text for code 8 and stays empty for any other nonzero code.
		InfoQueue.I.Enqueue(errorTips);
		ReceiveNotify.AddMessage(7001);
		}
		}
		
}


public class NetReceiveMatching8
{
    public NetReceiveMatching8(NetPacket packet)
    {
        CS.Net.NetBitStream bs = new CS.Net.NetBitStream();
        bs.BeginRead(packet);
        bs.ReadInt();
        int errorID = bs.ReadInt();
        string errorTips = string.Empty;
        GameProData.Inst().LockSwapMatchMode = false;
        if (errorID == 0)
        {
             
        } else {
            // Codes 1 and 2 share the match-failed text; code 3 reports that no weapon is
            // equipped.
            if (errorID == 1)
            {
                errorTips = LanguageManager.GetText(LanguageKey.MATCH_FAILY);
            }else if (errorID == 2)
            {
                errorTips = LanguageManager.GetText(LanguageKey.MATCH_FAILY);
            }else if (errorID == 3)
            {
                errorTips = LanguageManager.GetText(LanguageKey.NOT_WEAPON_EQUIP);
            }
            InfoQueue.I.Enqueue(errorTips);
            ReceiveNotify.AddMessage(7001);
        }

        
    }

}
