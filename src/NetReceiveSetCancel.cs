/*
 * Reads the set-cancel reply, an int followed by an error code, and queues errorTips on InfoQueue
 * only when it is non-empty.
 */
using CS.Net;
using UnityEngine;

public class NetReceiveSetCancel
	{
		public NetReceiveSetCancel (NetPacket packet)
		{
			CS.Net.NetBitStream bs = new CS.Net.NetBitStream ();
			bs.BeginRead (packet);

			bs.ReadInt (); //backIp
			int errorID = bs.ReadInt ();
			string errorTips = string.Empty;

			switch (errorID) {
			case 0:
     			break;
			case 1:
	
				break;
			case 2:

				break;
			case 3:
			
				break;

			}
			
			if(!string.Empty.Equals(errorTips))
				{
				InfoQueue.I.Enqueue(errorTips);
             	}
		
		}
		
}
