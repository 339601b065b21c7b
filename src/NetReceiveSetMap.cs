/*
 * Opens the packet for reading without consuming any field, then closes NetSendToServer.
 */
using CS.Net;
using UnityEngine;

public class NetReceiveSetMap
	{
		public NetReceiveSetMap (NetPacket package)
		{
			CS.Net.NetBitStream bs = new CS.Net.NetBitStream ();
			bs.BeginRead (package);

			NetSendToServer.Close ();
			
		}
		
}
