/*
 * Reads a user id and an error code. Codes 1 to 4 store "7" to "10" in startGameError and post
 * notification 12, the same field and notice the balance reply uses. Code 0 and unlisted codes do
 * nothing.
 */
using CS.Net;
using UnityEngine;

public class NetReceiveSetModelMap
	{
		public NetReceiveSetModelMap (NetPacket packet)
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
				
			errorTips = "7";
				break;
		case 2:
			
			errorTips = "8";
				break;
		case 3:

			errorTips = "9";
				break;
 		case 4:

				errorTips = "10";
				break;

		}
		
			if(!string.Empty.Equals(errorTips))
			{
				GameProData.Inst().startGameError = errorTips;
                ReceiveNotify.AddMessage(12);
			}
		}
		
}
