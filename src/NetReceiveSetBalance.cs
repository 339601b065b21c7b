/*
 * Reads a user id and an error code. Codes 1 to 3 store "1" to "3" in startGameError and post
 * notification 12; code 0 and unlisted codes do nothing.
 */
using CS.Net;
using UnityEngine;

public class NetReceiveSetBalance
{
    public NetReceiveSetBalance(NetPacket packet)
	{
		CS.Net.NetBitStream bs = new CS.Net.NetBitStream ();
		bs.BeginRead (packet);
         
		int user_id = bs.ReadInt ();
		int errorID = bs.ReadInt ();
		string errorTips = string.Empty;
		
		switch (errorID) {
		case 0:
      			break;
		case 1:

			errorTips = "1";
			break;
		case 2:

			errorTips = "2";
			break;
		case 3:

			errorTips = "3";
			break;
		
		}

		if(!string.Empty.Equals(errorTips))
			{
                GameProData.Inst().startGameError = errorTips;
                ReceiveNotify.AddMessage(12);
			}
		
		}
		
}
